/*
 * Holds a registrant profile made up of business details, address, a manager, phone and fax
 * numbers split into parts, an email and a mobile number. Checked setters record a 68xx code
 * through setMessage on failure, but still store the value and return true. Several setters check
 * nothing at all: the mobile number and the phone and fax area codes and extensions are stored as
 * given. The phone and fax country-code setters replace an empty string with "86", while null
 * passes through unchanged.
 */
namespace DevKit.Core
{
    public class DTOWap : InitFactory
    {
        public DTOWap()
        {
        }
        public string getMobile()
        {
            return m_sMobile;
        }

        /// <summary>
        /// No check at all: any string, empty or null, is stored and true returned.
        /// </summary>
        public bool setMobile(string sMobile)
        {
            this.m_sMobile = sMobile;

            return true;
        }

        public string getOrganization()
        {
            return m_sOrganization;
        }

        /// <summary>
        /// A value outside 1 to 80 characters records 6801 and is kept anyway.
        /// </summary>
        public bool setOrganization(string sOrganization)
        {
            if (Function.checkLength(sOrganization, 1, 80) == false)
                this.setMessage("6801", "单位名称不符合要求，长度范围为1-80个字符");

            this.m_sOrganization = sOrganization;

            return true;
        }

        public string getProperty()
        {
            return m_sProperty;
        }

        /// <summary>
        /// Free text of 1 to 10 characters, stored even when the test fails.
        /// </summary>
        public bool setProperty(string sProperty)
        {
            if (Function.checkLength(sProperty, 1, 10) == false)
                this.setMessage("6802", "注册类型不符合要求，长度范围为1-10个字符");

            this.m_sProperty = sProperty;

            return true;
        }

        public string getTrade()
        {
            return m_sTrade;
        }

        /// <summary>
        /// Trade is free text of 1 to 20 characters and is not trimmed, unlike DTODomain.setTrade.
        /// </summary>
        public bool setTrade(string sTrade)
        {
            if (Function.checkLength(sTrade, 1, 20) == false)
                this.setMessage("6803", "行业名称不符合要求，长度范围为1-20个字符");

            this.m_sTrade = sTrade;

            return true;
        }

        public string getSubtrade()
        {
            return m_sSubtrade;
        }

        /// <summary>
        /// Same 1 to 20 rule as the trade, reported under 6804.
        /// </summary>
        public bool setSubtrade(string sSubtrade)
        {
            if (Function.checkLength(sSubtrade, 1, 20) == false)
                this.setMessage("6804", "子行业名称不符合要求，长度范围为1-20个字符");

            this.m_sSubtrade = sSubtrade;

            return true;
        }

        public string getMode()
        {
            return m_sMode;
        }

        /// <summary>
        /// Mode, nature and scale all share a 1 to 32 character length test.
        /// </summary>
        public bool setMode(string sMode)
        {
            if (Function.checkLength(sMode, 1, 32) == false)
                this.setMessage("6805", "经营方式不符合要求，长度范围为1-32个字符");

            this.m_sMode = sMode;

            return true;
        }

        public string getNature()
        {
            return m_sNature;
        }

        public bool setNature(string sNature)
        {
            if (Function.checkLength(sNature, 1, 32) == false)
                this.setMessage("6806", "公司性质不符合要求，长度范围为1-32个字符");

            this.m_sNature = sNature;

            return true;
        }

        public string getScale()
        {
            return m_sScale;
        }

        public bool setScale(string sScale)
        {
            if (Function.checkLength(sScale, 1, 32) == false)
                this.setMessage("6807", "公司规模不符合要求，长度范围为1-32个字符");

            this.m_sScale = sScale;

            return true;
        }

        public string getKeyword()
        {
            return m_sKeyword;
        }

        /// <summary>
        /// Keyword limit is 1 to 30 characters.
        /// </summary>
        public bool setKeyword(string sKeyword)
        {
            if (Function.checkLength(sKeyword, 1, 30) == false)
                this.setMessage("6808", "关键词不符合要求，长度范围为1-30个字符");

            this.m_sKeyword = sKeyword;

            return true;
        }

        /// <summary>
        /// Province allows up to 10 characters, so full province names fit rather than only
        /// two-character codes.
        /// </summary>
        public bool setProvince(string sProvince)
        {
            if (Function.checkLength(sProvince, 1, 10) == false)
                this.setMessage("6809", "省份不符合要求，长度范围为1-10个字符");

            this.m_sProvince = sProvince;
            return true;
        }
        public string getProvince()
        {
            return m_sProvince;
        }



        public bool setCity(string sCity)
        {
            if (Function.checkLength(sCity, 1, 20) == false)
                this.setMessage("6810", "城市不符合要求，长度范围为1-20个字符");

            this.m_sCity = sCity;
            return true;
        }
        public string getCity()
        {
            return m_sCity;
        }



        /// <summary>
        /// The address ceiling here is 200 characters, twice the 100 used in DTOHost and DTOPost.
        /// </summary>
        public bool setAddress(string sStreet)
        {
            if (Function.checkLength(sStreet, 1, 200) == false)
                this.setMessage("6811", "地址信息不符合要求，长度范围为1-200个字符");

            this.m_sAddress = sStreet;
            return true;
        }
        public string getAddress()
        {
            return m_sAddress;
        }



        /// <summary>
        /// Uses checkLength, not checkNumber, so letters pass: "31000A" raises no message, while a
        /// 7-digit value records 6812.
        /// </summary>
        public bool setPostcode(string sPostcode)
        {
            if (Function.checkLength(sPostcode, 1, 6) == false)
                this.setMessage("6812", "邮政编码不符合要求，长度范围为1-6个字符");

            this.m_sPostcode = sPostcode;

            return true;
        }
        public string getPostcode()
        {
            return m_sPostcode;
        }

        /// <summary>
        /// Manager name of 1 to 10 characters.
        /// </summary>
        public bool setManager(string sManager)
        {
            if (Function.checkLength(sManager, 1, 10) == false)
                this.setMessage("6813", "负责人不符合要求，长度范围为1-10个字符");

            this.m_sManager = sManager;
            return true;
        }
        public string getManager()
        {
            return m_sManager;
        }


        /// <summary>
        /// An empty string is replaced by "86" before storing, so setPhoneRegionCode("") leaves
        /// getPhoneRegionCode() returning "86". Any other value, null included, is stored unchanged
        /// with no digit check.
        /// </summary>
        public bool setPhoneRegionCode(string sPhoneRegionCode)
        {
            if (sPhoneRegionCode == "")
                sPhoneRegionCode = "86";

            this.m_sPhoneRegionCode = sPhoneRegionCode;

            return true;
        }
        public string getPhoneRegionCode()
        {
            return m_sPhoneRegionCode;
        }

        /// <summary>
        /// No check: the area code is stored as given.
        /// </summary>
        public bool setPhoneAreaCode(string sPhoneAreaCode)
        {
            this.m_sPhoneAreaCode = sPhoneAreaCode;

            return true;
        }
        public string getPhoneAreaCode()
        {
            return m_sPhoneAreaCode;
        }

        /// <summary>
        /// Digits only, 1 to 10 of them: "88886666" passes, while "8888-6666" records 6814 because
        /// '-' is not a digit; the value is stored either way.
        /// </summary>
        public bool setPhoneNumber(string sPhoneNumber)
        {
            if (Function.checkNumber(sPhoneNumber, 1, 10) == false)
                this.setMessage("6814", "电话号码不符合要求，长度范围为1-10个字符");

            this.m_sPhoneNumber = sPhoneNumber;
            return true;
        }
        public string getPhoneNumber()
        {
            return m_sPhoneNumber;
        }

        /// <summary>
        /// The extension is stored without any check.
        /// </summary>
        public bool setPhoneExt(string sPhoneExt)
        {
            this.m_sPhoneExt = sPhoneExt;

            return true;
        }
        public string getPhoneExt()
        {
            return m_sPhoneExt;
        }

        /// <summary>
        /// Same "86" default for an empty fax country code; null is stored as null.
        /// </summary>
        public bool setFaxRegionCode(string sFaxRegionCode)
        {
            if (sFaxRegionCode == "")
                sFaxRegionCode = "86";

            this.m_sFaxRegionCode = sFaxRegionCode;

            return true;
        }
        public string getFaxRegionCode()
        {
            return m_sFaxRegionCode;
        }

        /// <summary>
        /// No check on the fax area code.
        /// </summary>
        public bool setFaxAreaCode(string sFaxAreaCode)
        {
            this.m_sFaxAreaCode = sFaxAreaCode;

            return true;
        }
        public string getFaxAreaCode()
        {
            return m_sFaxAreaCode;
        }


        /// <summary>
        /// Same 1 to 10 digit test as the phone number, reported under 6815.
        /// </summary>
        public bool setFaxNumber(string sFaxNumber)
        {
            if (Function.checkNumber(sFaxNumber, 1, 10) == false)
                this.setMessage("6815", "传真号码不符合要求，长度范围为1-10个字符");

            this.m_sFaxNumber = sFaxNumber;

            return true;
        }
        public string getFaxNumber()
        {
            return m_sFaxNumber;
        }

        /// <summary>
        /// The fax extension is stored unchecked.
        /// </summary>
        public bool setFaxExt(string sFaxExt)
        {
            this.m_sFaxExt = sFaxExt;

            return true;
        }
        public string getFaxExt()
        {
            return m_sFaxExt;
        }


        /// <summary>
        /// Email format failure records 6816; null throws inside Regex.IsMatch.
        /// </summary>
        public bool setEmail(string sEmail)
        {
            if (Function.checkEmail(sEmail) == false)
                this.setMessage("6816", "联系人邮箱不合法");

            this.m_sEmail = sEmail;

            return true;
        }
        public string getEmail()
        {
            return m_sEmail;
        }





        #region
        /// <summary>
        /// Phone and fax are held in four parts each, unlike the single phone and fax strings in
        /// DTOHost and DTOPost.
        /// </summary>
        private string m_sMobile;//注册人手机

        private string m_sOrganization;//注册人单位名称
        private string m_sProperty;//注册申请人企业性质
        private string m_sTrade;//注册人行业
        private string m_sSubtrade;//注册人子行业
        private string m_sMode;//注册人经营方式
        private string m_sNature;//注册人公司性质
        private string m_sScale;//注册人公司规模
        private string m_sKeyword;//关键词
        private string m_sProvince;//注册人省份
        private string m_sCity;//注册人城市
        private string m_sAddress;//注册人详细地址
        private string m_sPostcode;//注册人邮政编码

        private string m_sManager;//负责人
        private string m_sPhoneRegionCode;//负责人电话国家代码
        private string m_sPhoneAreaCode;//注册人电话地区代码
        private string m_sPhoneNumber;//注册人电话号码
        private string m_sPhoneExt;//注册人电话分机
        private string m_sFaxRegionCode;//注册人传真国家代码
        private string m_sFaxAreaCode;//注册人传真地区代码
        private string m_sFaxNumber;//注册人传真号码
        private string m_sFaxExt;//注册人传真分机
        private string m_sEmail;//注册人mail
        #endregion
    }
}
