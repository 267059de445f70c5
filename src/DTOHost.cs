/*
 * Holds a host contact record as ten string fields with get and set pairs. Every setter checks its
 * value through Function and, on failure, passes a 38xx code and message to setMessage. It then
 * stores the value anyway and returns true, so the return value never shows a rejection. Callers
 * have to inspect whatever setMessage records to know whether a value broke its rule.
 */
namespace DevKit.Core
{
    public class DTOHost : InitFactory
    {
        public DTOHost()
        {
        }
        public string getOrganization()
        {
            return m_sOrganization;
        }

        /// <summary>
        /// The value is stored even when the 1 to 80 length test fails; a null argument throws in
        /// checkLength before anything is stored.
        /// </summary>
        public bool setOrganization(string sOrganization)
        {
            if (Function.checkLength(sOrganization, 1, 80) == false)
                this.setMessage("3801", "联系人单位名称不符合要求，长度范围为1-80个字符");

            this.m_sOrganization = sOrganization;

            return true;
        }

        /// <summary>
        /// Only length is tested, 1 or 2 characters, with no English-set check, so a single Chinese
        /// character passes.
        /// </summary>
        public bool setProvince(string sProvince)
        {
            if (Function.checkLength(sProvince, 1, 2) == false)
                this.setMessage("3802", "联系人省份不符合要求，长度范围为1-2个字符");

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
                this.setMessage("3803", "联系人城市不符合要求，长度范围为1-20个字符");

            this.m_sCity = sCity;
            return true;
        }
        public string getCity()
        {
            return m_sCity;
        }



        public bool setAddress(string sStreet)
        {
            if (Function.checkLength(sStreet, 1, 100) == false)
                this.setMessage("3804", "联系人街道名称不符合要求，长度范围为1-100个字符");

            this.m_sAddress = sStreet;
            return true;
        }
        public string getAddress()
        {
            return m_sAddress;
        }



        /// <summary>
        /// checkNumber with 1 to 10 digits: "310000" passes without a message, while "abc" records
        /// 3805 and is still stored.
        /// </summary>
        public bool setPostcode(string sPostcode)
        {
            if (Function.checkNumber(sPostcode, 1, 10) == false)
                this.setMessage("3805", "联系人邮政编码不符合要求，长度范围为1-10且为数字");

            this.m_sPostcode = sPostcode;

            return true;
        }
        public string getPostcode()
        {
            return m_sPostcode;
        }

        public bool setName(string sName)
        {
            if (Function.checkLength(sName, 1, 20) == false)
                this.setMessage("3806", "联系人单位负责人不符合要求，长度范围为1-20个字符");

            this.m_sName = sName;
            return true;
        }
        public string getName()
        {
            return m_sName;
        }

        /// <summary>
        /// The phone is one free-text field, so separators such as '-' count toward the
        /// 30-character limit and are kept.
        /// </summary>
        public bool setPhone(string sPhone)
        {
            if (Function.checkLength(sPhone, 1, 30) == false)
                this.setMessage("3807", "联系人电话号码不符合要求，长度范围为1-30个字符");

            this.m_sPhone = sPhone;
            return true;
        }
        public string getPhone()
        {
            return m_sPhone;
        }


        public bool setFax(string sFax)
        {
            if (Function.checkLength(sFax, 1, 30) == false)
                this.setMessage("3808", "联系人传真号码不符合要求，长度范围为1-30个字符");

            this.m_sFax = sFax;
            return true;

        }
        public string getFax()
        {
            return m_sFax;
        }


        /// <summary>
        /// The country check is length only, 1 or 2 characters of any kind.
        /// </summary>
        public bool setCountry(string sCountry)
        {
            if (Function.checkLength(sCountry, 1, 2) == false)
                this.setMessage("3809", "联系人国家信息不符合要求，长度范围为1-2个字符");

            this.m_sCountry = sCountry;

            return true;
        }
        public string getCountry()
        {
            return m_sCountry;
        }


        /// <summary>
        /// A malformed address records 3810 and is stored regardless; a null argument throws inside
        /// Regex.IsMatch.
        /// </summary>
        public bool setEmail(string sEmail)
        {
            if (Function.checkEmail(sEmail) == false)
                this.setMessage("3810", "联系人邮箱不合法");

            this.m_sEmail = sEmail;

            return true;
        }
        public string getEmail()
        {
            return m_sEmail;
        }



        #region
        private string m_sOrganization;//注册人单位
        private string m_sProvince;//注册人省份
        private string m_sCity;//注册人城市
        private string m_sAddress;//注册人地址
        private string m_sPostcode;//邮政编码

        private string m_sName;//注册人姓名
        private string m_sCountry;//注册人国家
        private string m_sPhone;//注册人电话
        private string m_sFax;//注册人传真
        private string m_sEmail;//注册人邮件地址
        #endregion
    }
}
