/*
 * Holds one SMS address order (name, product, status, period, message quantity and contact) and
 * sends check, new, renew, charge and remove requests built as XML on the inherited m_oXML
 * document. Most setters store values directly; setSMSName and setProduct pass a coded message to
 * setMessage when a length is out of range. Contact details come from setContactInfo, or from
 * setContactAsp, which adopts the public oDTOWireless. Each operation calls setXML with a command
 * name and the joined key fields, appends elements under /boot/request, and calls sendServer. On
 * success, most operations read reply values back into the fields through getContent.
 */
namespace DevKit.Core
{
    /// <summary>
    /// 短信网址服务接口
    /// </summary>
    public class APIWireless : InitFactory
    {
        private string m_sSMSName;         //wireless 名称
        private string m_sProduct;          //开通的产品
        /// <summary>
        /// Changed only by setStatus. smsCheck reads the status from the reply without storing it
        /// here.
        /// </summary>
        private string m_sStatus;           //短信网址状态
        /// <summary>
        /// Starts at 0; smsNew and smsRenew send it as decimal text.
        /// </summary>
        private int m_iPeriod;              //年限
        private string m_sCreationDate;     //开通日期
        private string m_sExpirationDate;   //到期日期
        /// <summary>
        /// Starts at 0 and is sent only by smsCharge, as the quantity element.
        /// </summary>
        private int m_iQuantity;            //充值短信的数量

        //wireless 类
        private DTOWireless m_oDTOSMSContact;

        //短信网址 类暴漏给用户
        public DTOWireless oDTOWireless = new DTOWireless();

        /// <summary>
        /// The contact field is not set here, so it stays null until setContactInfo or
        /// setContactAsp is called. Until then, getContactInfo and getContactAsp return null.
        /// </summary>
        public APIWireless()
        { }

        /// <summary>
        /// 获取短信网址名称
        /// </summary>
        /// <returns></returns>
        public string getSMSName()
        {
            return this.m_sSMSName;
        }

        /// <summary>
        /// 设置短信网址
        /// </summary>
        /// <returns></returns>
        public bool setSMSName(string sSMSName)
        {
            // Function.checkLength gets the range 1 to 64, with code 5906 for the message.
            if (!Function.checkLength(sSMSName, 1, 64))
                this.setMessage("5906", "没有设置短信网址名称,长度为1-64");
            this.m_sSMSName = sSMSName;
            return true;
        }

        /// <summary>
        /// 获得产品的类型
        /// </summary>
        /// <returns></returns>
        public string getProduct()
        {
            return this.m_sProduct;
        }

        /// <summary>
        /// 设置短信网址开通的产品类型
        /// </summary>
        /// <returns></returns>
        public bool setProduct(string sProduct)
        {
            // Product names use the range 1 to 20, reported under code 5907.
            if (!Function.checkLength(sProduct, 1, 20))
                this.setMessage("5907", "没有设置短信网址类型，长度为1-20");
            this.m_sProduct = sProduct;
            return true;
        }

        /// <summary>
        /// 获得短信的状态
        /// </summary>
        /// <returns></returns>
        public string getStatus()
        {
            return this.m_sStatus;
        }

        /// <summary>
        /// 设置短信网址的状态
        /// </summary>
        /// <returns></returns>
        public bool setStatus(string sStatus)
        {
            // No check is made on the value.
            this.m_sStatus = sStatus;
            return true;
        }

        /// <summary>
        /// 获得产品开通年限
        /// </summary>
        /// <returns></returns>
        public int getPeriod()
        {
            return this.m_iPeriod;
        }

        /// <summary>
        /// 设置短信网址开通的年限
        /// </summary>
        /// <returns></returns>
        public bool setPeriod(int iPeriod)
        {
            // No range check is made here, so zero or negative periods are stored as given.
            this.m_iPeriod = iPeriod;
            return true;
        }

        /// <summary>
        /// 设置开通年限
        /// </summary>
        /// <param name="sPeriod"></param>
        /// <returns></returns>
        public bool setPeriod(string sPeriod)
        {
            // Empty text keeps the earlier period. Otherwise int.Parse converts it, so "3" gives
            // 3, text that is not a number throws FormatException, and a value past the int range
            // throws OverflowException.
            if (sPeriod != "") this.m_iPeriod = int.Parse(sPeriod);
            return true;
        }

        /// <summary>
        /// 获得短信数量
        /// </summary>
        /// <returns></returns>
        public int getQuantity()
        {
            return this.m_iQuantity;
        }

        /// <summary>
        /// 设置短信网址开通或续费的时候购买的短信数量
        /// </summary>
        /// <returns></returns>
        public bool setQuantity(int iQuantity)
        {
            // Any int is accepted, including 0 or negative counts.
            this.m_iQuantity = iQuantity;
            return true;
        }

        /// <summary>
        /// 设置开通的 短信数量
        /// </summary>
        /// <param name="sQuan"></param>
        /// <returns></returns>
        public bool setQuantity(string sQuan)
        {
            // Empty text leaves the quantity as it was. For example, "500" stores 500, and
            // non-numeric text makes int.Parse throw FormatException.
            if (sQuan != "") this.m_iQuantity = int.Parse(sQuan);
            return true;
        }

        /// <summary>
        /// 设置开通的时间
        /// </summary>
        /// <returns></returns>
        public bool setCreationDate(string sCreationDate)
        {
            this.m_sCreationDate = sCreationDate;
            return true;
        }

        /// <summary>
        /// 获得短信网址开通的时间
        /// </summary>
        /// <returns></returns>
        public string getCreationDate()
        {
            return m_sCreationDate;
        }

        /// <summary>
        /// 设置到期日期
        /// </summary>
        /// <returns></returns>
        public bool setExpirationDate(string sExpirationDate)
        {
            this.m_sExpirationDate = sExpirationDate;
            return true;
        }

        /// <summary>
        /// 获得短信网址的到期日期
        /// </summary>
        /// <returns></returns>
        public string getExpirationDate()
        {
            return this.m_sExpirationDate;
        }

        /// <summary>
        /// 获得短信维护信息
        /// </summary>
        /// <returns></returns>
        public DTOWireless getContactInfo()
        {
            // Returns null until a contact has been attached, and smsNew reads this value
            // directly.
            return this.m_oDTOSMSContact;
        }

        /// <summary>
        /// 设置维护信息
        /// </summary>
        /// <returns></returns>
        public bool setContactInfo(DTOWireless oSMSContact)
        {
            // No null check is made. Passing null makes the next smsNew throw when it reads
            // contact fields.
            this.m_oDTOSMSContact = oSMSContact;
            return true;
        }

        /// <summary>
        /// 根据 webclient.asp 实例化 
        /// </summary>
        /// <returns></returns>
        public bool setContactAsp()
        {
            // If the public oDTOWireless reports a pending message, its code and text are passed
            // on through setMessage. It becomes the contact in either case, and true is returned.
            if (this.oDTOWireless.checkMessage())
                this.setMessage(this.oDTOWireless.getCode(), this.oDTOWireless.getMessage());
            this.m_oDTOSMSContact = this.oDTOWireless;
            return true;
        }


        /// <summary>
        /// 获得 webclient.asp DTOWIRELESS 类
        /// </summary>
        /// <returns></returns>
        public DTOWireless getContactAsp()
        {
            // Reads the same field as getContactInfo.
            return this.m_oDTOSMSContact;
        }

        /// <summary>
        /// 检测短信网址
        /// </summary>
        /// <returns></returns>
        public bool smsCheck()
        {
            if (this.m_sSMSName == "")
            {
                setMessage("5901", "没有获取到检测短信网址必要参数");
            }
            // Only the SMS name is passed to setXML and sent, as one smsname element.
            setXML("SMS_CHECK", this.m_sSMSName);
            System.Xml.XmlNode s_elem = this.m_oXML.SelectSingleNode("/boot/request");
            System.Xml.XmlElement o_elem = this.m_oXML.CreateElement("smsname");
            o_elem.InnerText = this.m_sSMSName;//传入短信网址名称
            s_elem.AppendChild(o_elem);

            if (!this.sendServer())            //发送服务器
            {
                return false;
            }
            // The stored name is replaced by the reply's smsname before the status is tested. So
            // it holds the reply value even when the address turns out to be unavailable.
            this.m_sSMSName = this.getContent("/boot/result/smsname");
            //验证状态是否可用
            if (this.getContent("/boot/result/status") == "available")
                return true;
            // Any status other than the exact text "available", including an empty one, gives code
            // 5902 and false.
            setMessage("5902", "短信网址不可以注册");
            return false;
        }

        /// <summary>
        /// 短信网址开通服务
        /// </summary>
        /// <returns></returns>
        public bool smsNew()
        {
            //合法性检测
            if (this.m_sProduct == "" || this.m_sSMSName == "" || this.m_iPeriod.ToString() == "")
            {
                setMessage("5903", "没有获取到短信网址注册必要参数");
            }
            // If no contact has been attached, oDTO is null and the getPapersNumber call below
            // throws NullReferenceException.
            DTOWireless oDTO = this.getContactInfo();
            // The argument joins product, name, period, papers number and organization with no
            // separators. For example, "std", "abc", 1, "ID9" and "Org" give "stdabc1ID9Org".
            setXML("SMS_NEW", this.m_sProduct + this.m_sSMSName + this.m_iPeriod.ToString() +
                                    oDTO.getPapersNumber() + oDTO.getOrganization());
            System.Xml.XmlNode s_elem = this.m_oXML.SelectSingleNode("/boot/request");
            // Product comes first in SMS requests, then smsname and period; the WAP requests start
            // with username instead.
            System.Xml.XmlElement o_elem = this.m_oXML.CreateElement("product");
            o_elem.InnerText = this.m_sProduct;                                  //开通产品名称
            s_elem.AppendChild(o_elem);
            o_elem = this.m_oXML.CreateElement("smsname");
            o_elem.InnerText = this.m_sSMSName;                                 //短信网址名称
            s_elem.AppendChild(o_elem);
            o_elem = this.m_oXML.CreateElement("period");
            o_elem.InnerText = this.m_iPeriod.ToString();                             //包年数量
            s_elem.AppendChild(o_elem);

            // The contact element collects every DTOWireless field as a flat child, in the order
            // listed, before it is attached to the request.
            o_elem = this.m_oXML.CreateElement("contact");
            System.Xml.XmlElement o_elem_son = this.m_oXML.CreateElement("register");
            o_elem_son.InnerText = oDTO.getRegister();
            o_elem.AppendChild(o_elem_son);
            o_elem_son = this.m_oXML.CreateElement("organization");
            o_elem_son.InnerText = oDTO.getOrganization();                                  //单位名称
            o_elem.AppendChild(o_elem_son);
            o_elem_son = this.m_oXML.CreateElement("paperstype");
            o_elem_son.InnerText = oDTO.getPapersType();                                  //证件类型
            o_elem.AppendChild(o_elem_son);
            o_elem_son = this.m_oXML.CreateElement("papersnumber");
            o_elem_son.InnerText = oDTO.getPapersNumber();                                  //证件号码
            o_elem.AppendChild(o_elem_son);
            // The address is sent under the element name street, not address.
            o_elem_son = this.m_oXML.CreateElement("street");
            o_elem_son.InnerText = oDTO.getAddress();                                  //详细地址
            o_elem.AppendChild(o_elem_son);
            o_elem_son = this.m_oXML.CreateElement("city");
            o_elem_son.InnerText = oDTO.getCity();                                          //市
            o_elem.AppendChild(o_elem_son);
            o_elem_son = this.m_oXML.CreateElement("province");
            o_elem_son.InnerText = oDTO.getProvince();                                          //省
            o_elem.AppendChild(o_elem_son);
            o_elem_son = this.m_oXML.CreateElement("postcode");
            o_elem_son.InnerText = oDTO.getPostcode();                                  //邮政编码
            o_elem.AppendChild(o_elem_son);
            o_elem_son = this.m_oXML.CreateElement("name");
            o_elem_son.InnerText = oDTO.getName();                                  //联系人
            o_elem.AppendChild(o_elem_son);
            o_elem_son = this.m_oXML.CreateElement("phone");
            o_elem_son.InnerText = oDTO.getPhone();                                  //联系电话
            o_elem.AppendChild(o_elem_son);
            o_elem_son = this.m_oXML.CreateElement("fax");
            o_elem_son.InnerText = oDTO.getFax();                                  //传真
            o_elem.AppendChild(o_elem_son);
            o_elem_son = this.m_oXML.CreateElement("email");
            o_elem_son.InnerText = oDTO.getEmail();                                  //电子邮件
            o_elem.AppendChild(o_elem_son);
            o_elem_son = this.m_oXML.CreateElement("website");
            o_elem_son.InnerText = oDTO.getWebsite();                                  //官网地址
            o_elem.AppendChild(o_elem_son);
            o_elem_son = this.m_oXML.CreateElement("industry");
            o_elem_son.InnerText = oDTO.getIndustry();                                  //所属行业
            o_elem.AppendChild(o_elem_son);
            o_elem_son = this.m_oXML.CreateElement("mode");
            o_elem_son.InnerText = oDTO.getMode();                                  //运营方式
            o_elem.AppendChild(o_elem_son);
            o_elem_son = this.m_oXML.CreateElement("nature");
            o_elem_son.InnerText = oDTO.getNature();                                  //单位性质
            o_elem.AppendChild(o_elem_son);
            o_elem_son = this.m_oXML.CreateElement("capital");
            o_elem_son.InnerText = oDTO.getCapital();                                  //注册资金
            o_elem.AppendChild(o_elem_son);
            o_elem_son = this.m_oXML.CreateElement("keyword");
            o_elem_son.InnerText = oDTO.getKeyword();                                  //关键字
            o_elem.AppendChild(o_elem_son);
            o_elem_son = this.m_oXML.CreateElement("mobile");
            o_elem_son.InnerText = oDTO.getMobile();                                  //联系手机
            o_elem.AppendChild(o_elem_son);
            o_elem_son = this.m_oXML.CreateElement("duty");
            o_elem_son.InnerText = oDTO.getDuty();                                  //职务
            o_elem.AppendChild(o_elem_son);
            // Contact is attached after product, smsname and period, so it is the fourth child of
            // the request.
            s_elem.AppendChild(o_elem);

            // On failure, false is returned and no field is overwritten.
            if (!this.sendServer())
            {
                return false;
            }
            //验证服务器回馈数据
            this.m_sSMSName = this.getContent("/boot/result/smsname");
            // The reply supplies the product, the creation date and the expiration date. The name
            // was already taken from the reply's smsname just above.
            this.m_sProduct = this.getContent("/boot/result/product");
            this.m_sCreationDate = this.getContent("/boot/result/creationdate");
            this.m_sExpirationDate = this.getContent("boot/result/expirationdate");

            return true;
        }

        /// <summary>
        /// 短信网址续费
        /// </summary>
        /// <returns></returns>
        public bool smsRenew()
        {
            //合法性检测
            if (this.m_sProduct == "" || this.m_sSMSName == "" || this.m_iPeriod.ToString() == "")
            {
                setMessage("5904", "没有获取到短信网址续费必要参数");
            }
            // Renew joins product, name and period. For example, "std", "abc" and 2 give
            // "stdabc2".
            setXML("SMS_RENEW", this.m_sProduct + this.m_sSMSName + this.m_iPeriod.ToString());
            System.Xml.XmlNode s_elem = this.m_oXML.SelectSingleNode("/boot/request");
            System.Xml.XmlElement o_elem = this.m_oXML.CreateElement("product");
            o_elem.InnerText = this.m_sProduct;                                  //开通产品名称
            s_elem.AppendChild(o_elem);
            o_elem = this.m_oXML.CreateElement("smsname");
            o_elem.InnerText = this.m_sSMSName;                                 //短信网址名称
            s_elem.AppendChild(o_elem);
            o_elem = this.m_oXML.CreateElement("period");
            o_elem.InnerText = this.m_iPeriod.ToString();                             //续费年数量
            s_elem.AppendChild(o_elem);
            // Only a successful send leads to the read-back below; on failure the fields keep the
            // caller's values.
            if (!this.sendServer())
            {
                return false;
            }
            //验证服务器回馈数据
            this.m_sSMSName = this.getContent("/boot/result/smsname");
            // The reply updates the name, product and expiration date, but not the creation date.
            this.m_sProduct = this.getContent("/boot/result/product");
            this.m_sExpirationDate = this.getContent("/boot/result/expirationdate");

            return true;
        }

        /// <summary>
        /// 短信网址充值
        /// </summary>
        /// <returns></returns>
        public bool smsCharge()
        {
            //合法性检测
            if (this.m_sProduct == "" || this.m_sSMSName == "" || this.m_iQuantity.ToString() == "")
            {
                setMessage("5905", "没有获取到短信网址充值必要参数");
            }
            // Charge sends the quantity where the other requests send the period. For example,
            // "std", "abc" and 500 give "stdabc500".
            setXML("SMS_CHARGE", this.m_sProduct + this.m_sSMSName + this.m_iQuantity.ToString());
            System.Xml.XmlNode s_elem = this.m_oXML.SelectSingleNode("/boot/request");
            System.Xml.XmlElement o_elem = this.m_oXML.CreateElement("product");
            o_elem.InnerText = this.m_sProduct;                                  //开通产品名称
            s_elem.AppendChild(o_elem);
            o_elem = this.m_oXML.CreateElement("smsname");
            o_elem.InnerText = this.m_sSMSName;                                 //短信网址名称
            s_elem.AppendChild(o_elem);
            // The quantity is 0 unless setQuantity stored something else.
            o_elem = this.m_oXML.CreateElement("quantity");
            o_elem.InnerText = this.m_iQuantity.ToString();                             //充值短信的数量
            s_elem.AppendChild(o_elem);
            if (!this.sendServer())
            {
                return false;
            }
            // Only the name and product are read back; the quantity and dates are not changed from
            // the reply.
            this.m_sSMSName = this.getContent("/boot/result/smsname");
            this.m_sProduct = this.getContent("/boot/result/product");
            return true;
        }

        /// <summary>
        /// 短信网址删除
        /// </summary>
        /// <returns></returns>
        public bool smsRemove()
        {
            //合法性检测
            if (this.m_sProduct == "" || this.m_sSMSName == "")
            {
                setMessage("5908", "没有获取到删除短信网址必要参数");
            }
            // Removal joins just the product and the name, for example "stdabc".
            setXML("SMS_REMOVE", this.m_sProduct + this.m_sSMSName);
            System.Xml.XmlNode s_elem = this.m_oXML.SelectSingleNode("/boot/request");
            System.Xml.XmlElement o_elem = this.m_oXML.CreateElement("product");
            o_elem.InnerText = this.m_sProduct;                                  //开通产品名称
            s_elem.AppendChild(o_elem);
            o_elem = this.m_oXML.CreateElement("smsname");
            o_elem.InnerText = this.m_sSMSName;                                 //短信网址名称
            s_elem.AppendChild(o_elem);
            // The result depends only on sendServer, and no reply fields are read.
            if (!this.sendServer())
            {
                return false;
            }
            return true;
        }

    }
}
