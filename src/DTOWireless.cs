/*
 * Holds a wireless registration profile: registration type, ID document, organization and address,
 * contact channels, and business descriptors such as industry, mode, nature and capital. Each
 * checked setter tests length or email format and records a 58xx code through setMessage when the
 * test fails. It then stores the value and returns true either way. setMobile is the one setter
 * with no check. Getters return the stored string, or null if it was never set.
 */
namespace DevKit.Core
{
    public class DTOWireless : InitFactory
    {
        public DTOWireless()
        {
        }
        public string getRegister()
        {
            return m_sRegister;
        }
        /// <summary>
        /// Registration type of 1 to 10 characters; a failure records 5801 but still stores the
        /// value.
        /// </summary>
        public bool setRegister(string sRegister)
        {
            if (Function.checkLength(sRegister, 1, 10) == false)
                this.setMessage("5801", "注册类型不符合要求，长度范围为1-10个字符");
            this.m_sRegister = sRegister;

            return true;
        }

        public string getPapersType()
        {
            return m_sPapersType;
        }
        /// <summary>
        /// Document type is free text of 1 to 32 characters.
        /// </summary>
        public bool setPapersType(string sPapersType)
        {
            if (Function.checkLength(sPapersType, 1, 32) == false)
                this.setMessage("5802", "证件类型不符合要求，长度范围为1-32个字符");

            this.m_sPapersType = sPapersType;

            return true;
        }

        public string getPapersNumber()
        {
            return m_sPapersNumber;
        }

        /// <summary>
        /// Only length is tested, so letters, spaces and punctuation in a document number all pass
        /// within 1 to 32 characters.
        /// </summary>
        public bool setPapersNumber(string sPapersNumber)
        {
            if (Function.checkLength(sPapersNumber, 1, 32) == false)
                this.setMessage("5803", "证件号码不符合要求，长度范围为1-32个字符");

            this.m_sPapersNumber = sPapersNumber;

            return true;
        }
        public string getOrganization()
        {
            return m_sOrganization;
        }

        /// <summary>
        /// The organization limit here is 64 characters, tighter than the 80 used in the other DTO
        /// classes.
        /// </summary>
        public bool setOrganization(string sOrganization)
        {
            if (Function.checkLength(sOrganization, 1, 64) == false)
                this.setMessage("5804", "单位名称不符合要求，长度范围为1-64个字符");

            this.m_sOrganization = sOrganization;

            return true;
        }

        /// <summary>
        /// Province of 1 to 16 characters of any kind.
        /// </summary>
        public bool setProvince(string sProvince)
        {
            if (Function.checkLength(sProvince, 1, 16) == false)
                this.setMessage("5805", "省份名称不符合要求，长度范围为1-16个字符");

            this.m_sProvince = sProvince;
            return true;
        }
        public string getProvince()
        {
            return m_sProvince;
        }



        /// <summary>
        /// City of 1 to 16 characters.
        /// </summary>
        public bool setCity(string sCity)
        {
            if (Function.checkLength(sCity, 1, 16) == false)
                this.setMessage("5806", "城市不符合要求，长度范围为1-16个字符");

            this.m_sCity = sCity;
            return true;
        }
        public string getCity()
        {
            return m_sCity;
        }



        /// <summary>
        /// Address of 1 to 64 characters.
        /// </summary>
        public bool setAddress(string sStreet)
        {
            if (Function.checkLength(sStreet, 1, 64) == false)
                this.setMessage("5807", "街道名称不符合要求，长度范围为1-64个字符");

            this.m_sAddress = sStreet;
            return true;
        }
        public string getAddress()
        {
            return m_sAddress;
        }



        /// <summary>
        /// Length only, so a postcode with letters passes as long as it has 1 to 6 characters.
        /// </summary>
        public bool setPostcode(string sPostcode)
        {
            if (Function.checkLength(sPostcode, 1, 6) == false)
                this.setMessage("5808", "邮政编码不符合要求，长度范围为1-6个字符");

            this.m_sPostcode = sPostcode;

            return true;
        }
        public string getPostcode()
        {
            return m_sPostcode;
        }

        /// <summary>
        /// Name of 1 to 20 characters.
        /// </summary>
        public bool setName(string sName)
        {
            if (Function.checkLength(sName, 1, 20) == false)
                this.setMessage("5809", "单位负责人不符合要求，长度范围为1-20个字符");

            this.m_sName = sName;
            return true;
        }
        public string getName()
        {
            return m_sName;
        }

        /// <summary>
        /// Phone is one free-text field of 1 to 24 characters, separators included.
        /// </summary>
        public bool setPhone(string sPhone)
        {
            if (Function.checkLength(sPhone, 1, 24) == false)
                this.setMessage("5810", "电话号码不符合要求，长度范围为1-24个字符");

            this.m_sPhone = sPhone;
            return true;
        }
        public string getPhone()
        {
            return m_sPhone;
        }


        /// <summary>
        /// Fax follows the same 1 to 24 rule as the phone.
        /// </summary>
        public bool setFax(string sFax)
        {
            if (Function.checkLength(sFax, 1, 24) == false)
                this.setMessage("5811", "传真号码不符合要求，长度范围为1-24个字符");

            this.m_sFax = sFax;
            return true;

        }
        public string getFax()
        {
            return m_sFax;
        }


        /// <summary>
        /// Format failure records 5813; a null argument throws inside Regex.IsMatch.
        /// </summary>
        public bool setEmail(string sEmail)
        {
            if (Function.checkEmail(sEmail) == false)
                this.setMessage("5813", "联系人邮箱不合法");

            this.m_sEmail = sEmail;

            return true;
        }
        public string getEmail()
        {
            return m_sEmail;
        }


        public bool setWebsite(string sWebsite)
        {
            if (Function.checkLength(sWebsite, 1, 64) == false)
                this.setMessage("5814", "公司网址不符合要求，长度范围为1-64个字符");

            this.m_sWebsite = sWebsite;

            return true;
        }
        public string getWebsite()
        {
            return m_sWebsite;
        }


        /// <summary>
        /// Industry of 1 to 32 characters.
        /// </summary>
        public bool setIndustry(string sIndustry)
        {
            if (Function.checkLength(sIndustry, 1, 32) == false)
                this.setMessage("5815", "所属行业不符合要求，长度范围为1-32个字符");

            this.m_sIndustry = sIndustry;

            return true;
        }
        public string getIndustry()
        {
            return m_sIndustry;
        }


        /// <summary>
        /// The test admits 1 to 64 characters.
        /// </summary>
        public bool setMode(string sMode)
        {
            if (Function.checkLength(sMode, 1, 64) == false)
                this.setMessage("5816", "经营方式不符合要求，长度范围为1-32个字符");

            this.m_sMode = sMode;

            return true;
        }
        public string getMode()
        {
            return m_sMode;
        }


        /// <summary>
        /// Nature of 1 to 32 characters.
        /// </summary>
        public bool setNature(string sNature)
        {
            if (Function.checkLength(sNature, 1, 32) == false)
                this.setMessage("5817", "公司性质不符合要求，长度范围为1-32个字符");

            this.m_sNature = sNature;

            return true;
        }
        public string getNature()
        {
            return m_sNature;
        }


        /// <summary>
        /// Capital is free text of 1 to 32 characters; nothing checks that it is numeric.
        /// </summary>
        public bool setCapital(string sCapital)
        {
            if (Function.checkLength(sCapital, 1, 32) == false)
                this.setMessage("5818", "公司规模不符合要求，长度范围为1-32个字符");

            this.m_sCapital = sCapital;

            return true;
        }
        public string getCapital()
        {
            return m_sCapital;
        }


        /// <summary>
        /// Keyword of 1 to 32 characters.
        /// </summary>
        public bool setKeyword(string sKeyword)
        {
            if (Function.checkLength(sKeyword, 1, 32) == false)
                this.setMessage("5819", "关键字不符合要求，长度范围为1-32个字符");

            this.m_sKeyword = sKeyword;

            return true;
        }
        public string getKeyword()
        {
            return m_sKeyword;
        }


        /// <summary>
        /// No check: any value, null included, is stored.
        /// </summary>
        public bool setMobile(string sMobile)
        {
            this.m_sMobile = sMobile;

            return true;
        }
        public string getMobile()
        {
            return m_sMobile;
        }


        /// <summary>
        /// Duty of 1 to 60 characters.
        /// </summary>
        public bool setDuty(string sDuty)
        {
            if (Function.checkLength(sDuty, 1, 60) == false)
                this.setMessage("5820", "职务不符合要求，长度范围为1-60个字符");

            this.m_sDuty = sDuty;

            return true;
        }
        public string getDuty()
        {
            return m_sDuty;
        }

        #region
        private string m_sRegister;//注册类型
        private string m_sPapersType;//证件类型
        private string m_sPapersNumber;//证件号码
        private string m_sOrganization;//注册人单位名称

        private string m_sProvince;//注册人省份
        private string m_sCity;//注册人城市
        private string m_sAddress;//注册人地址
        private string m_sPostcode;//邮政编码

        private string m_sName;//注册人姓名
        private string m_sPhone;//注册人电话
        private string m_sFax;//注册人传真
        private string m_sEmail;//注册人邮件地址

        private string m_sWebsite;//公司网址
        private string m_sIndustry;//所属行业
        private string m_sMode;//经营方式
        private string m_sNature;//公司性质
        private string m_sCapital;//公司规模
        private string m_sKeyword;//关键词
        private string m_sMobile;//手机
        private string m_sDuty;//职务
        #endregion
    }
}
