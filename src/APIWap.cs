/*
 * Holds the parameters of one WAP account order and turns them into XML requests for a remote
 * service. Callers fill the fields through the set methods, which check lengths and pass a numeric
 * code and text to setMessage when a value is out of range. Contact details are attached with
 * setContactInfo or setContactAsp. Each operation checks its required fields, calls setXML with a
 * command name and the joined field values, appends elements under /boot/request of the inherited
 * m_oXML document, and calls sendServer. After a successful send, the new, update and renew
 * operations read /boot/result values through getContent back into the fields, so the getters then
 * return the service's reply.
 */
namespace DevKit.Core
{
    /// <summary>
    /// wap 服务接口
    /// </summary>
    public class APIWap : InitFactory
    {
        private string m_sUserName;         //wap 名称
        /// <summary>
        /// Stored by setValue, and written by wapNew as the value attribute of the property
        /// element, not as element text.
        /// </summary>
        private string m_sValue;            //开通产品的属性
        private string m_sProduct;          //开通的产品
        /// <summary>
        /// Starts at 0 until a setPeriod overload stores a value; every request writes it as plain
        /// decimal text, so 3 becomes "3".
        /// </summary>
        private int m_iPeriod;              //年限
        private string m_sPlugin;           //插件的名称
        /// <summary>
        /// Besides setCreationDate, wapNew and wapPlugNew overwrite this from the reply's
        /// creationdate element after a successful send.
        /// </summary>
        private string m_sCreationDate;     //开通日期
        private string m_sExpirationDate;   //到期日期
        /// <summary>
        /// Only wapNew fills this, from the reply's password element; getCipher returns it
        /// unchanged.
        /// </summary>
        private string m_sCipher;           //获取到正式服务的密文

        /// <summary>
        /// Starts as an empty DTOWap, so wapNew can read contact fields even when no contact was
        /// attached. setContactInfo or setContactAsp replaces it, and wapNew reads whatever it
        /// holds at call time.
        /// </summary>
        private DTOWap m_oDTOWapContact = new DTOWap();

        //公开的 dtowap 类
        public DTOWap oDTOWap = new DTOWap();

        /// <summary>
        /// 获得wap 名称(用户名账号)
        /// </summary>
        /// <returns></returns>
        public string getUserName()
        {
            return m_sUserName;
        }

        /// <summary>
        /// 开通 wap 的名称
        /// </summary>
        /// <param name="sName"></param>
        /// <returns></returns>
        public bool setUserName(string sName)
        {
            // Function.checkLength gets the range 1 to 30. On failure, code 6902 goes to
            // setMessage, the previous name is kept and false is returned.
            if (!Function.checkLength(sName, 1, 30))
            {
                setMessage("6902", "注册名称不符合要求，长度范围为1-30");
                return false;
            }
            else
            {
                this.m_sUserName = sName;
                return true;
            }

        }

        /// <summary>
        /// 获得 wap 的value 属性值
        /// </summary>
        /// <returns></returns>
        public string getValue()
        {
            return m_sValue;
        }

        /// <summary>
        /// 设置 wap 的 value 值
        /// 数据由 apikey api 返回
        /// </summary>
        /// <returns></returns>
        public bool setValue(string sValue)
        {
            // Only the literal text "NULL" is turned into "0". For example, setValue("NULL")
            // stores "0" and setValue("12") stores "12". A null reference is not equal to "NULL",
            // so it is stored as null, and true is returned in every case.
            if (sValue == "NULL") this.m_sValue = "0";
            else this.m_sValue = sValue;
            return true;
        }

        /// <summary>
        /// 获得开通的产品类型
        /// </summary>
        /// <returns></returns>
        public string getProduct()
        {
            return m_sProduct;
        }

        /// <summary>
        /// 设置 wap 开通的产品类型
        /// </summary>
        /// <param name="sProduct"></param>
        /// <returns></returns>
        public bool setProduct(string sProduct)
        {
            // The length range passed here is 1 to 20, reported under code 6904.
            if (!Function.checkLength(sProduct, 1, 20))
                this.setMessage("6904", "产品类型不符合要求，长度范围为1-20");
            m_sProduct = sProduct;              //产品的名称(1-20)
            return true;
        }

        /// <summary>
        /// 获得产品开通年限
        /// </summary>
        /// <returns></returns>
        public int getPeriod()
        {
            return m_iPeriod;
        }

        /// <summary>
        /// 设置产品开通年限
        /// </summary>
        /// <param name="iPeriod"></param>
        /// <returns></returns>
        public bool setPeriod(int iPeriod)
        {
            // int.ToString yields between 1 and 11 characters, from "0" up to "-2147483648". So
            // this length check looks at the text form of the number, not at how many years it
            // means.
            if (!Function.checkLength(iPeriod.ToString(), 1, 11))
            {
                setMessage("6905", "产品年限不符合要求，长度范围为1-11");
                return false;
            }
            else
            {
                m_iPeriod = iPeriod;                //开通的年限(1-11)
                return true;
            }

        }

        /// <summary>
        /// 设置年限
        /// </summary>
        /// <param name="sPeriod"></param>
        /// <returns></returns>
        public bool setPeriod(string sPeriod)
        {
            // Checks for 1 to 11 digits, so text that is not a number returns false; int.Parse
            // below still throws OverflowException for values beyond the int range, such as
            // "99999999999".
            if (!Function.checkNumber(sPeriod, 1, 11))
            {
                setMessage("6905", "产品年限不符合要求，长度范围为1-11");
                return false;
            }
            else
            {
                m_iPeriod = int.Parse(sPeriod);                //开通的年限(1-11)
                return true;
            }

        }

        /// <summary>
        /// 获得开通插件的名称
        /// </summary>
        /// <returns></returns>
        public string getPlugin()
        {
            return m_sPlugin;
        }

        /// <summary>
        /// 设置开通产品的插件名称
        /// </summary>
        /// <param name="sPlugin"></param>
        /// <returns></returns>
        public bool setPlugin(string sPlugin)
        {
            // Plugin names are limited to 1 to 20 characters. A failing name leaves the earlier
            // plugin name in place and sets code 6906.
            if (!Function.checkLength(sPlugin, 1, 20))
            {
                setMessage("6906", "插件名称不符合要求，长度范围为1-20");
                return false;
            }
            else
            {
                this.m_sPlugin = sPlugin;          //插件名称(1-20)
                return true;
            }

        }

        /// <summary>
        /// 设置开通创建的日期
        /// </summary>
        /// <param name="sCreationDate"></param>
        /// <returns></returns>
        public bool setCreationDate(string sCreationDate)
        {
            // No format check is made on the date text; it is kept exactly as given.
            this.m_sCreationDate = sCreationDate;
            return true;
        }

        /// <summary>
        /// 获得产品的创建日期
        /// </summary>
        /// <returns></returns>
        public string getCreationDate()
        {
            return m_sCreationDate;
        }

        /// <summary>
        /// 设置产品到期日期
        /// </summary>
        /// <returns></returns>
        public bool setExpirationDate(string sExpirationDate)
        {
            // wapNew, wapUpdate, wapRenew, wapPlugNew and wapPlugRenew all replace this value with
            // the reply's expiration date after a successful send.
            m_sExpirationDate = sExpirationDate;
            return true;
        }

        /// <summary>
        /// 获得产品的到期日期
        /// </summary>
        /// <returns></returns>
        public string getExpirationDate()
        {
            return m_sExpirationDate;
        }

        /// <summary>
        /// 设置 cipher 值
        /// </summary>
        /// <returns></returns>
        public bool setCipher(string sCipher)
        {
            // Holds any text the caller supplies; wapNew later overwrites it with the reply's
            // password value.
            this.m_sCipher = sCipher;
            return true;
        }

        /// <summary>
        /// 获取 cipher 值
        /// </summary>
        /// <returns></returns>
        public string getCipher()
        {
            return this.m_sCipher;
        }

        /// <summary>
        /// 获得维护信息
        /// </summary>
        /// <returns></returns>
        public DTOWap getContactInfo()
        {
            // Returns the contact object that wapNew reads when building the contact element.
            // Before any set call, this is the DTOWap created with the instance.
            return this.m_oDTOWapContact;
        }

        /// <summary>
        /// 设置维护信息
        /// </summary>
        /// <param name="oWapContact"></param>
        /// <returns></returns>
        public bool setContactInfo(DTOWap oWapContact)
        {
            // The given object becomes the contact used by the next wapNew. Nothing is checked,
            // and true is always returned.
            this.m_oDTOWapContact = oWapContact;
            return true;
        }

        /// <summary>
        /// 根据 webclient.asp 实例化 
        /// </summary>
        /// <returns></returns>
        public bool setContactAsp()
        {
            // If the public oDTOWap reports a pending message through checkMessage, its code and
            // text are passed on to this object's setMessage. The object is adopted as the contact
            // either way.
            if (this.oDTOWap.checkMessage())
                this.setMessage(this.oDTOWap.getCode(), this.oDTOWap.getMessage());
            this.m_oDTOWapContact = this.oDTOWap;
            return true;
        }

        /// <summary>
        /// 获得 webclient.asp DTOWAP 类
        /// </summary>
        /// <returns></returns>
        public DTOWap getContactAsp()
        {
            // Reads the same field as getContactInfo, so both return whichever contact was
            // attached last.
            return this.m_oDTOWapContact;
        }

        /// <summary>
        /// 检测用户名
        /// </summary>
        /// <returns></returns>
        public bool wapCheck()
        {
            //查询开通名称是否为空
            if (m_sUserName == "")
                setMessage("6907", "没有获取到注册名称username");
            // The second argument is just the user name here; the other operations join several
            // fields into this argument.
            setXML("WAP_CHECK", m_sUserName);
            // The request elements hang under /boot/request, looked up after setXML. If that node
            // were missing, SelectSingleNode would return null and AppendChild would throw a
            // NullReferenceException.
            System.Xml.XmlNode s_element = m_oXML.SelectSingleNode("/boot/request");
            System.Xml.XmlElement o_element = m_oXML.CreateElement("username");
            o_element.InnerText = m_sUserName;                          //用户名
            s_element.AppendChild(o_element);
            // The result depends only on sendServer; nothing is read back from the reply. On
            // failure, code 6901 is passed to setMessage.
            if (this.sendServer())                                      //发送服务器
            {
                return true;
            }
            else
            {
                setMessage("6901", "wap不可以购买");
                return false;
            }

        }

        /// <summary>
        /// 开通正式服务
        /// </summary>
        /// <returns></returns>
        public bool wapNew()
        {
            // The contact is fetched once. Its organization feeds both the required-field check
            // and the joined string passed to setXML.
            DTOWap oDTO = getContactInfo();
            string organization = oDTO.getOrganization();
            //基本字段的检测
            if (m_sUserName == "" || m_sProduct == "" || organization == "" || m_iPeriod.ToString() == "")
            {
                // Code 6908 is set and the request is never built or sent, so the fields keep
                // their values.
                setMessage("6908", "没有获取到开通WAP必要的参数");
                return false;
            }

            // The joined argument is user name, product, period and organization with no
            // separators. For example, "abc", "std", 2 and "Org" give "abcstd2Org".
            setXML("WAP_NEW", m_sUserName + m_sProduct + m_iPeriod.ToString() + organization);
            System.Xml.XmlNode s_elem = m_oXML.SelectSingleNode("/boot/request");

            // Request children are appended in a fixed order: username, product and period, then
            // one contact element holding all contact data.
            System.Xml.XmlElement o_elem = m_oXML.CreateElement("username");
            o_elem.InnerText = m_sUserName;
            s_elem.AppendChild(o_elem);
            o_elem = m_oXML.CreateElement("product");
            o_elem.InnerText = m_sProduct;
            s_elem.AppendChild(o_elem);
            o_elem = m_oXML.CreateElement("period");
            o_elem.InnerText = m_iPeriod.ToString();
            s_elem.AppendChild(o_elem);
            // The contact element is filled completely before it is attached to the request at the
            // end of the method.
            o_elem = m_oXML.CreateElement("contact");
            System.Xml.XmlElement o_elemson = m_oXML.CreateElement("mobile");
            o_elemson.InnerText = oDTO.getMobile();//移动电话
            o_elem.AppendChild(o_elemson);
            o_elemson = m_oXML.CreateElement("organization");
            o_elemson.InnerText = oDTO.getOrganization();//用户单位名称
            o_elem.AppendChild(o_elemson);

            // The property element carries m_sValue as its value attribute, for example "0" after
            // setValue("NULL"). It nests trade, subtrade, mode, nature and scale.
            o_elemson = m_oXML.CreateElement("property");
            o_elemson.SetAttribute("value", m_sValue);
            System.Xml.XmlElement o_elemson1 = m_oXML.CreateElement("trade");
            o_elemson1.InnerText = oDTO.getTrade();//行业
            o_elemson.AppendChild(o_elemson1);
            o_elemson1 = m_oXML.CreateElement("subtrade");
            o_elemson1.InnerText = oDTO.getSubtrade();//子行业
            o_elemson.AppendChild(o_elemson1);
            o_elemson1 = m_oXML.CreateElement("mode");
            o_elemson1.InnerText = oDTO.getMode();//运作方式
            o_elemson.AppendChild(o_elemson1);
            o_elemson1 = m_oXML.CreateElement("nature");
            o_elemson1.InnerText = oDTO.getNature();//企业性质
            o_elemson.AppendChild(o_elemson1);
            o_elemson1 = m_oXML.CreateElement("scale");
            o_elemson1.InnerText = oDTO.getScale();//企业规模
            o_elemson.AppendChild(o_elemson1);
            // Property is attached to contact only after its five children, and it sits between
            // organization and keyword.
            o_elem.AppendChild(o_elemson);

            o_elemson = m_oXML.CreateElement("keyword");
            o_elemson.InnerText = oDTO.getKeyword();//关键字
            o_elem.AppendChild(o_elemson);

            // The address, region, phone, fax and email fields follow as flat children of contact,
            // each filled directly from a DTOWap getter.
            o_elemson = m_oXML.CreateElement("address");
            o_elemson.InnerText = oDTO.getAddress();//所在地
            o_elem.AppendChild(o_elemson);
            o_elemson = m_oXML.CreateElement("city");
            o_elemson.InnerText = oDTO.getCity();//市
            o_elem.AppendChild(o_elemson);
            o_elemson = m_oXML.CreateElement("province");
            o_elemson.InnerText = oDTO.getProvince();//省
            o_elem.AppendChild(o_elemson);
            o_elemson = m_oXML.CreateElement("manager");
            o_elemson.InnerText = oDTO.getManager();//主管部门
            o_elem.AppendChild(o_elemson);
            o_elemson = m_oXML.CreateElement("postcode");
            o_elemson.InnerText = oDTO.getPostcode();//邮区编码
            o_elem.AppendChild(o_elemson);
            o_elemson = m_oXML.CreateElement("phoneregioncode");
            o_elemson.InnerText = oDTO.getPhoneRegionCode();//国家代码
            o_elem.AppendChild(o_elemson);
            o_elemson = m_oXML.CreateElement("phoneareacode");
            o_elemson.InnerText = oDTO.getPhoneAreaCode();//区域代码
            o_elem.AppendChild(o_elemson);
            o_elemson = m_oXML.CreateElement("phonenumber");
            o_elemson.InnerText = oDTO.getPhoneNumber();//联系方式
            o_elem.AppendChild(o_elemson);
            o_elemson = m_oXML.CreateElement("phoneext");
            o_elemson.InnerText = oDTO.getPhoneExt();//分机
            o_elem.AppendChild(o_elemson);
            o_elemson = m_oXML.CreateElement("faxregioncode");
            o_elemson.InnerText = oDTO.getFaxRegionCode();//传真国家代码
            o_elem.AppendChild(o_elemson);
            o_elemson = m_oXML.CreateElement("faxareacode");
            o_elemson.InnerText = oDTO.getFaxAreaCode();//区域代码
            o_elem.AppendChild(o_elemson);
            o_elemson = m_oXML.CreateElement("faxnumber");
            o_elemson.InnerText = oDTO.getFaxNumber();//传真号码
            o_elem.AppendChild(o_elemson);
            o_elemson = m_oXML.CreateElement("faxext");
            o_elemson.InnerText = oDTO.getFaxExt();//分机
            o_elem.AppendChild(o_elemson);
            o_elemson = m_oXML.CreateElement("email");
            o_elemson.InnerText = oDTO.getEmail();//电子邮件
            o_elem.AppendChild(o_elemson);
            // Contact is attached last, after the three top-level fields, so it appears fourth
            // inside the request.
            s_elem.AppendChild(o_elem);

            // On failure, false is returned at once and none of the fields are changed from the
            // reply.
            if (!this.sendServer())                                      //发送服务器
            {
                return false;
            }


            // After success, the user name, dates and cipher are replaced with reply values.
            // Callers read them through the getters instead of parsing the reply.
            this.m_sUserName = this.getContent("/boot/result/username");
            this.m_sExpirationDate = this.getContent("boot/result/expirationdate");
            this.m_sCreationDate = this.getContent("/boot/result/creationdate");
            // The reply's password element becomes the cipher returned by getCipher.
            this.m_sCipher = this.getContent("/boot/result/password");

            return true;
        }

        /// <summary>
        /// 变更 wap
        /// </summary>
        /// <returns></returns>
        public bool wapUpdate()
        {
            // Update needs the user name and product. The period is sent as stored, so 0 if it was
            // never set.
            if (m_sUserName == "" || m_sProduct == "")
            {
                setMessage("6909", "没有获取到WAP变更必要的参数");
                return false;
            }

            // For example, "abc", "std" and period 2 give "abcstd2" as the joined argument.
            setXML("WAP_UPDATE", m_sUserName + m_sProduct + m_iPeriod.ToString());
            System.Xml.XmlNode s_elem = m_oXML.SelectSingleNode("/boot/request");
            System.Xml.XmlElement o_elem = m_oXML.CreateElement("username");
            o_elem.InnerText = m_sUserName;
            s_elem.AppendChild(o_elem);
            o_elem = m_oXML.CreateElement("product");
            o_elem.InnerText = m_sProduct;
            s_elem.AppendChild(o_elem);
            o_elem = m_oXML.CreateElement("period");
            o_elem.InnerText = m_iPeriod.ToString();
            s_elem.AppendChild(o_elem);
            if (!this.sendServer())
            {
                return false;
            }
            // Only the user name and expiration date are taken from the reply; the product and
            // creation date stay as they were.
            this.m_sUserName = this.getContent("/boot/result/username");
            this.m_sExpirationDate = this.getContent("boot/result/expirationdate");
            return true;
        }

        /// <summary>
        /// wap 续费
        /// </summary>
        /// <returns></returns>
        public bool wapRenew()
        {
            // Renew requires the user name, and the request carries only username and period.
            if (m_sUserName == "" || m_iPeriod.ToString() == "")
            {
                setMessage("6910", "没有获取到WAP续费必要的参数");
                return false;
            }

            // For example, user "abc" and period 3 give "abc3".
            setXML("WAP_RENEW", m_sUserName + m_iPeriod.ToString());
            System.Xml.XmlNode s_elem = m_oXML.SelectSingleNode("/boot/request");
            System.Xml.XmlElement o_elem = m_oXML.CreateElement("username");
            o_elem.InnerText = m_sUserName;
            s_elem.AppendChild(o_elem);
            o_elem = m_oXML.CreateElement("period");
            o_elem.InnerText = m_iPeriod.ToString();
            s_elem.AppendChild(o_elem);
            if (!this.sendServer())
            {
                return false;
            }
            // The reply replaces the user name and expiration date, so getExpirationDate reflects
            // the renewed term.
            this.m_sUserName = this.getContent("/boot/result/username");
            this.m_sExpirationDate = this.getContent("boot/result/expirationdate");
            return true;
        }

        /// <summary>
        /// 删除 wap
        /// </summary>
        /// <returns></returns>
        private bool wapRemove()
        {
            // Removal needs only the user name, and code 6911 is set when it is empty.
            if (m_sUserName == "")
            {
                setMessage("6911", "没有获取到WAP删除必要的参数");
                return false;
            }

            // Only the user name is passed to setXML and sent, as a single username element.
            setXML("WAP_REMOVE", m_sUserName);
            System.Xml.XmlNode s_elem = m_oXML.SelectSingleNode("/boot/request");
            System.Xml.XmlElement o_elem = m_oXML.CreateElement("username");
            o_elem.InnerText = m_sUserName;
            s_elem.AppendChild(o_elem);
            // The outcome depends on sendServer alone; no reply values are read.
            if (!this.sendServer())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 开通 wap 插件服务
        /// </summary>
        /// <returns></returns>
        public bool wapPlugNew()
        {
            // A plugin order needs the user name and plugin name. When either is empty, code 6912
            // is set and nothing is sent.
            if (m_sUserName == "" || m_sPlugin == "" || m_iPeriod.ToString() == "")
            {
                setMessage("6912", "没有获取到开通WAP插件必要的参数");
                return false;
            }

            // For example, "abc", "stats" and period 1 give "abcstats1".
            setXML("WAP_PLUG_NEW", m_sUserName + m_sPlugin + m_iPeriod.ToString());
            System.Xml.XmlNode s_elem = m_oXML.SelectSingleNode("/boot/request");
            System.Xml.XmlElement o_elem = m_oXML.CreateElement("username");
            o_elem.InnerText = m_sUserName;
            s_elem.AppendChild(o_elem);
            // Plugin requests send plugin in place of product, between username and period.
            o_elem = m_oXML.CreateElement("plugin");
            o_elem.InnerText = m_sPlugin;
            s_elem.AppendChild(o_elem);
            o_elem = m_oXML.CreateElement("period");
            o_elem.InnerText = m_iPeriod.ToString();
            s_elem.AppendChild(o_elem);
            if (!this.sendServer())
            {
                return false;
            }
            // Four fields come back from the reply: user name, plugin, expiration date and
            // creation date.
            this.m_sUserName = this.getContent("/boot/result/username");
            this.m_sPlugin = this.getContent("/boot/result/plugin");
            this.m_sExpirationDate = this.getContent("/boot/result/expirationdate");
            this.m_sCreationDate = this.getContent("/boot/result/creationdate");
            return true;
        }

        /// <summary>
        /// wap 插件续费
        /// </summary>
        /// <returns></returns>
        public bool wapPlugRenew()
        {
            // The same required fields as wapPlugNew are checked, but the failure code is 6913.
            if (m_sUserName == "" || m_sPlugin == "" || m_iPeriod.ToString() == "")
            {
                setMessage("6913", "没有获取到续费WAP插件必要的参数");
                return false;
            }

            // The joined argument has the same shape as in wapPlugNew, only under the
            // WAP_PLUG_RENEW command.
            setXML("WAP_PLUG_RENEW", m_sUserName + m_sPlugin + m_iPeriod.ToString());
            System.Xml.XmlNode s_elem = m_oXML.SelectSingleNode("/boot/request");
            System.Xml.XmlElement o_elem = m_oXML.CreateElement("username");
            o_elem.InnerText = m_sUserName;
            s_elem.AppendChild(o_elem);
            o_elem = m_oXML.CreateElement("plugin");
            o_elem.InnerText = m_sPlugin;
            s_elem.AppendChild(o_elem);
            o_elem = m_oXML.CreateElement("period");
            o_elem.InnerText = m_iPeriod.ToString();
            s_elem.AppendChild(o_elem);
            if (!this.sendServer())
            {
                return false;
            }
            // Unlike wapPlugNew, the creation date is not read back; only the user name, plugin
            // and expiration date change.
            this.m_sUserName = this.getContent("/boot/result/username");
            this.m_sPlugin = this.getContent("/boot/result/plugin");
            this.m_sExpirationDate = this.getContent("/boot/result/expirationdate");
            return true;
        }

        /// <summary>
        /// wap 插件删除
        /// </summary>
        /// <returns></returns>
        private bool wapPlugRemove()
        {
            // Plugin removal needs the user name and plugin name but no period.
            if (m_sUserName == "" || m_sPlugin == "")
            {
                setMessage("6914", "没有获取到删除WAP插必要的参数");
                return false;
            }

            // For example, "abc" and "stats" give "abcstats".
            setXML("WAP_PLUG_REMOVE", m_sUserName + m_sPlugin);
            System.Xml.XmlNode s_elem = m_oXML.SelectSingleNode("/boot/request");
            System.Xml.XmlElement o_elem = m_oXML.CreateElement("username");
            o_elem.InnerText = m_sUserName;
            s_elem.AppendChild(o_elem);
            o_elem = m_oXML.CreateElement("plugin");
            o_elem.InnerText = m_sPlugin;
            s_elem.AppendChild(o_elem);
            // No reply fields are read; only the send result is returned.
            if (!this.sendServer())
            {
                return false;
            }
            return true;
        }

    }
}
