/*
 * Holds the contact record for a domain as private string fields. Each field is written through a
 * set method that validates it and read back through a get method. A setter that rejects its input
 * passes a numeric code and a message to setMessage, returns false and leaves the field unchanged,
 * so an earlier accepted value survives a later failed call. The checks come from the static
 * helpers in Function: checkLength for free text, checkNumber for digit-only parts, checkEnglish
 * or checkEnglish2 for English variants, and checkEmail for the address. The setters can be called
 * in any order, and nothing checks that every field has been filled.
 */
using System;

namespace DevKit.Core
{
    public class DTODomain : InitFactory
    {
        /// <summary>
        /// Does no setup, so every field starts as null and a getter called before its setter
        /// succeeds returns null.
        /// </summary>
        public DTODomain()
        {
        }

        /// <summary>
        /// Accepts 1 to 80 UTF-16 characters of any kind, so each Chinese ideograph counts as one.
        /// A 2-character name passes and an empty string fails with 2801. A null argument throws
        /// inside checkLength, because it reads Length.
        /// </summary>
        public bool setOrganizationZH(string sOrganizationZH)
        {
            if (Function.checkLength(sOrganizationZH, 1, 80) == false)
            {
                this.setMessage("2801", "域名联系人：单位名称 中文必须为1-80个字符");
                return false;
            }
            else
            {
                this.m_sOrganizationZH = sOrganizationZH;
                return true;
            }
        }
        public string getOrganizationZH()
        {
            return m_sOrganizationZH;
        }


        /// <summary>
        /// Runs two checks in order: length first, then the character set of checkEnglish2, which
        /// also admits '&amp;', ';' and '|'. Both failures report code 2802, so only the message
        /// text tells them apart. "ABC &amp; Co." passes, while any Chinese character fails the
        /// second check.
        /// </summary>
        public bool setOrganizationEN(string sOrganizationEN)
        {
            if (Function.checkLength(sOrganizationEN, 1, 80) == false)
            {
                this.setMessage("2802", "域名联系人：单位名称 英文必须为1-80个字符");
                return false;
            }
            else if (Function.checkEnglish2(sOrganizationEN) == false)
            {
                this.setMessage("2802", "域名联系人：单位名称 英文必须为英文");
                return false;
            }

            else
            {

                m_sOrganizationEN = sOrganizationEN;
                return true;
            }

        }
        public string getOrganizationEN()
        {
            return m_sOrganizationEN;
        }

        /// <summary>
        /// Length is the only rule here, with a 100-character ceiling, so any mix of characters is
        /// kept.
        /// </summary>
        public bool setStreetZH(string sStreetZH)
        {
            if (Function.checkLength(sStreetZH, 1, 100) == false)
            {
                this.setMessage("2803", "域名联系人：通信地址 中文必须为1-100个字符");
                return false;
            }
            else
            {
                this.m_sStreetZH = sStreetZH;
                return true;
            }
        }
        public string getStreetZH()
        {
            return m_sStreetZH;
        }


        /// <summary>
        /// The length test comes first, so a 120-character address reports the length text even if
        /// it also holds non-English characters. checkEnglish does not admit ';' or '&amp;', so "12
        /// Main St; Apt 3" fails with 2804.
        /// </summary>
        public bool setStreetEN(string sStreetEN)
        {
            if (Function.checkLength(sStreetEN, 1, 100) == false)
            {
                this.setMessage("2804", "域名联系人：通信地址 英文必须为1-100个字符");
                return false;
            }
            else if (Function.checkEnglish(sStreetEN) == false)
            {
                this.setMessage("2804", "域名联系人：通信地址 英文必须为英文");
                return false;
            }
            else
            {
                this.m_sStreetEN = sStreetEN;
                return true;
            }
        }
        public string getStreetEN()
        {
            return m_sStreetEN;
        }


        /// <summary>
        /// Free text of 1 to 20 characters; no character-set test runs.
        /// </summary>
        public bool setCityZH(string sCityZH)
        {
            if (Function.checkLength(sCityZH, 1, 20) == false)
            {
                this.setMessage("2805", "域名联系人：城市名称 中文必须为1-20个字符");
                return false;
            }
            else
            {
                this.m_sCityZH = sCityZH;
                return true;
            }
        }
        public string getCityZH()
        {
            return m_sCityZH;
        }

        /// <summary>
        /// The check admits 1 to 20 characters and then runs the checkEnglish set, so a 25-letter
        /// city fails on the first test and a city written in Chinese fails on the second.
        /// </summary>
        public bool setCityEN(string sCityEN)
        {
            if (Function.checkLength(sCityEN, 1, 20) == false)
            {
                this.setMessage("2806", "域名联系人：城市名称 英文必须为1-100个字符");
                return false;
            }
            else if (Function.checkEnglish(sCityEN) == false)
            {
                this.setMessage("2806", "域名联系人：城市名称 英文必须为英文");
                return false;
            }
            else
            {
                this.m_sCityEN = sCityEN;
                return true;
            }
        }
        public string getCityEN()
        {
            return m_sCityEN;
        }

        /// <summary>
        /// Needs exactly two characters from the checkEnglish set: a two-letter code passes, while
        /// one or three characters fail on length. Case is stored exactly as given.
        /// </summary>
        public bool setProvince(string sProvince)
        {
            if (Function.checkLength(sProvince, 2, 2) == false)
            {
                this.setMessage("2807", "域名联系人：省份名称 代码必须为2个字符");
                return false;
            }
            else if (Function.checkEnglish(sProvince) == false)
            {
                this.setMessage("2807", "域名联系人：省份名称 代码必须为英文");
                return false;
            }
            else
            {
                this.m_sProvince = sProvince;
                return true;
            }

        }
        public string getProvince()
        {
            return m_sProvince;
        }

        /// <summary>
        /// Same two-character rule as the province, reported under 2808.
        /// </summary>
        public bool setCountry(string sCountry)
        {
            if (Function.checkLength(sCountry, 2, 2) == false)
            {
                this.setMessage("2808", "域名联系人：国家名称 代码必须为2个字符");
                return false;
            }
            else if (Function.checkEnglish(sCountry) == false)
            {
                this.setMessage("2808", "域名联系人：国家名称 代码必须为英文");
                return false;
            }
            else
            {
                this.m_sCountry = sCountry;
                return true;
            }
        }
        public string getCountry()
        {
            return m_sCountry;
        }

        /// <summary>
        /// checkNumber limits the length and demands digits only in one pattern: "310000" passes,
        /// "31000A" fails, and so does a 3-digit value. Leading zeros survive because the value
        /// stays a string.
        /// </summary>
        public bool setPostcode(string sPostcode)
        {
            if (Function.checkNumber(sPostcode, 4, 10) == false)
            {
                this.setMessage("2809", "域名联系人：邮政编码必须为4-10个字符");
                return false;
            }
            else
            {
                this.m_sPostcode = sPostcode;
                return true;
            }
        }

        public string getPostcode()
        {
            return m_sPostcode;
        }

        /// <summary>
        /// Length-only check, 1 to 20 characters of any kind.
        /// </summary>
        public bool setNameZH(string sNameZH)
        {
            if (Function.checkLength(sNameZH, 1, 20) == false)
            {
                this.setMessage("2811", "域名联系人：中文姓名必须为1-20个字符");
                return false;
            }
            else
            {
                this.m_sNameZH = sNameZH;
                return true;
            }
        }
        public string getNameZH()
        {
            return m_sNameZH;
        }

        /// <summary>
        /// Allows 1 to 30 characters, then the checkEnglish set; an apostrophe, hyphen or space
        /// inside the name is allowed.
        /// </summary>
        public bool setNameEN(string sNameEN)
        {
            if (Function.checkLength(sNameEN, 1, 30) == false)
            {
                this.setMessage("2812", "域名联系人：英文姓名必须为1-30个字符");
                return false;
            }
            else if (Function.checkEnglish(sNameEN) == false)
            {
                this.setMessage("2812", "域名联系人：英文姓名必须为英文");
                return false;
            }
            else
            {
                this.m_sNameEN = sNameEN;
                return true;
            }
        }
        public string getNameEN()
        {
            return m_sNameEN;
        }



        /// <summary>
        /// Phone country code of 1 to 3 digits with no sign: "86" passes and "+86" fails, because
        /// '+' is not a digit.
        /// </summary>
        public bool setPhoneRegionCode(string sPhoneRegionCode)
        {
            if (Function.checkNumber(sPhoneRegionCode, 1, 3) == false)
            {
                this.setMessage("2813", "域名联系人：电话 国家代码必须为1-3个数字");

                return false;
            }
            else
            {
                this.m_sPhoneRegionCode = sPhoneRegionCode;
                return true;
            }
        }

        public string getPhoneRegionCode()
        {
            return m_sPhoneRegionCode;
        }

        /// <summary>
        /// Area code of 1 to 4 digits, stored as text, so "0571" keeps its leading zero.
        /// </summary>
        public bool setPhoneAreaCode(string sPhoneAreaCode)
        {

            if (Function.checkNumber(sPhoneAreaCode, 1, 4) == false)
            {
                this.setMessage("2814", "域名联系人：电话 地区代码必须为1-4个数字");

                return false;
            }
            else
            {
                this.m_sPhoneAreaCode = sPhoneAreaCode;
                return true;
            }
        }
        public string getPhoneAreaCode()
        {
            return m_sPhoneAreaCode;
        }

        /// <summary>
        /// Subscriber number of 1 to 11 digits; separators such as '-' or spaces make it fail.
        /// </summary>
        public bool setPhoneNumber(string sPhoneNumber)
        {
            if (Function.checkNumber(sPhoneNumber, 1, 11) == false)
            {
                this.setMessage("2815", "域名联系人：电话 电话号码必须为1-11个数字");

                return false;
            }
            else
            {
                this.m_sPhoneNumber = sPhoneNumber;
                return true;
            }
        }
        public string getPhoneNumber()
        {
            return m_sPhoneNumber;
        }

        /// <summary>
        /// The lower bound 0 makes the extension optional: checkNumber builds ^([0-9]{0,5})$, which
        /// matches "", so an empty string is accepted and stored. A null argument still throws
        /// inside Regex.IsMatch.
        /// </summary>
        public bool setPhoneExt(string sPhoneExt)
        {
            if (Function.checkNumber(sPhoneExt, 0, 5) == false)
            {
                this.setMessage("2816", "域名联系人：电话 分机号码必须为0-5个数字");

                return false;
            }
            else
            {
                this.m_sPhoneExt = sPhoneExt;
                return true;
            }
        }

        public string getPhoneExt()
        {
            return m_sPhoneExt;
        }


        /// <summary>
        /// The fax setters follow the phone rules one for one: 1 to 3, 1 to 4, 1 to 11 and 0 to 5
        /// digits.
        /// </summary>
        public bool setFaxRegionCode(string sFaxRegionCode)
        {
            if (Function.checkNumber(sFaxRegionCode, 1, 3) == false)
            {
                this.setMessage("2817", "域名联系人：传真 国家代码必须为1-3个数字");

                return false;
            }
            else
            {
                this.m_sFaxRegionCode = sFaxRegionCode;
                return true;
            }
        }
        public string getFaxRegionCode()
        {
            return m_sFaxRegionCode;
        }

        public bool setFaxAreaCode(string sFaxAreaCode)
        {
            if (Function.checkNumber(sFaxAreaCode, 1, 4) == false)
            {
                this.setMessage("2818", "域名联系人：传真 地区代码必须为1-4个数字");

                return false;
            }
            else
            {
                this.m_sFaxAreaCode = sFaxAreaCode;
                return true;
            }
        }
        public string getFaxAreaCode()
        {
            return m_sFaxAreaCode;
        }


        public bool setFaxNumber(string sFaxNumber)
        {
            if (Function.checkNumber(sFaxNumber, 1, 11) == false)
            {
                this.setMessage("2819", "域名联系人：传真 传真号码必须为1-11个数字");

                return false;
            }
            else
            {
                this.m_sFaxNumber = sFaxNumber;
                return true;
            }
        }
        public string getFaxNumber()
        {
            return m_sFaxNumber;
        }

        /// <summary>
        /// As with the phone extension, an empty string passes here.
        /// </summary>
        public bool setFaxExt(string sFaxExt)
        {
            if (Function.checkNumber(sFaxExt, 0, 5) == false)
            {
                this.setMessage("2820", "域名联系人：传真 传真分机必须为0-5个数字");

                return false;
            }
            else
            {
                this.m_sFaxExt = sFaxExt;
                return true;
            }
        }
        public string getFaxExt()
        {
            return m_sFaxExt;
        }


        /// <summary>
        /// Relies wholly on Function.checkEmail and sets no separate length limit, so a long
        /// address passes if it matches the pattern.
        /// </summary>
        public bool setEmail(string sEmail)
        {
            if (Function.checkEmail(sEmail) == false)
            {
                this.setMessage("2921", "邮件地址不符合要求");

                return false;
            }
            else
            {
                this.m_sEmail = sEmail;
                return true;
            }
        }
        public string getEmail()
        {
            return m_sEmail;
        }


        /// <summary>
        /// Length check only, from 1 to 25 characters of any kind.
        /// </summary>
        public bool setManager(string sManager)
        {
            if (Function.checkLength(sManager, 1, 25) == false)
            {
                this.setMessage("2822", "域名联系人：管理人必须为1-20个字符");
                return false;
            }
            else
            {

                this.m_sManager = sManager;
                return true;
            }
        }
        public string getManager()
        {
            return m_sManager;
        }


        /// <summary>
        /// Trims before checking and stores the trimmed text, so " 12 " becomes "12" (length 2) and
        /// passes; surrounding whitespace cannot push a code past 3 characters. Trim on a null
        /// argument throws before any message is set.
        /// </summary>
        public bool setTrade(string sTrade)
        {
            string sTrimmedTrade = sTrade.Trim();
            if (Function.checkLength(sTrimmedTrade, 2, 3) == false)
            {
                this.setMessage("2823", "域名联系人：行业 编码必须为2-3个字符");
                return false;
            }
            else
            {
                m_sTrade = sTrimmedTrade;
                return true;
            }
        }
        public string getTrade()
        {
            return m_sTrade;
        }

        /// <summary>
        /// Stores any value, null included, and returns true every time; no message code is
        /// involved.
        /// </summary>
        public bool setAdditional(string sAdditional)
        {
            this.m_sAdditional = sAdditional;
            return true;
        }
        public string getAdditional()
        {
            return m_sAdditional;
        }

        #region
        /// <summary>
        /// All fields are plain strings, so postcodes and phone parts keep leading zeros exactly as
        /// entered.
        /// </summary>
        private string m_sOrganizationZH;//域名注册人单位名称 中文
        private string m_sOrganizationEN;//域名注册人单位名称 英文

        private string m_sStreetZH;//域名注册人通信地址 中文
        private string m_sStreetEN;//域名注册人通信地址 英文

        private string m_sCityZH;//域名注册人城市 中文
        private string m_sCityEN;//域名注册人城市 英文

        private string m_sProvince;//域名注册人省份
        private string m_sCountry;//域名注册人国家
        private string m_sPostcode;//域名注册人邮政编码
        private string m_sNameZH;//域名注册人姓名 中文
        private string m_sNameEN;//域名注册人姓名 英文

        private string m_sPhoneRegionCode;//域名注册人电话国家代码
        private string m_sPhoneAreaCode;//域名注册人电话地区代码
        private string m_sPhoneNumber;//域名注册人电话号码
        private string m_sPhoneExt;//域名注册人电话分机

        private string m_sFaxRegionCode;//域名注册人传真国家代码
        private string m_sFaxAreaCode;//域名注册人传真地区代码
        private string m_sFaxNumber;//域名注册人传真号码
        private string m_sFaxExt;//域名注册人传真分机

        private string m_sEmail;//域名注册人mail
        private string m_sManager;//域名注册人管理人

        private string m_sTrade;//域名注册人行业

        private string m_sAdditional;//备注
        #endregion
    }
}
