/*
 * Wraps a remote hosting-account service. An APIHost object holds one site's product, web user
 * name, group, period, space and database sizes, bound domains and contact. Each host* method
 * calls setXML with an operation name, appends child elements under /boot/request of m_oXML from
 * the current fields, and calls sendServer. On success it copies values read from the reply back
 * into the same fields. Callers set the fields a request needs through the set* methods, call one
 * host* method, then read results through the get* methods; validation problems are recorded
 * through setMessage as a numeric code and text.
 */
namespace DevKit.Core {
  using System;
  using System.Collections;
  using System.Xml;

  /// <summary>
  /// Extends InitFactory, whose setXML, sendServer, getContent, getAttributes, setMessage, m_oXML
  /// and m_oServerXML every request and reply here goes through. One instance keeps its state
  /// between calls, so values returned by one operation, such as the user name from hostNew, are
  /// already in place for the next request.
  /// </summary>
  public class APIHost:InitFactory {
    /// <summary>
    /// Product code sent in every request. A value starting with "PK_" makes hostNew, hostUpdate
    /// and hostRenew pass each bound domain to Function.checkDomain.
    /// </summary>
    private string m_sProduct;
    private string m_sUserName;
    /// <summary>
    /// Sent as the group element by hostNew and hostUpdate, and read back by those two and by
    /// hostGetStatus.
    /// </summary>
    private string m_sGroup;
    /// <summary>
    /// Term sent as the period element by hostNew, hostUpdate, hostRenew, hostDataBaseRenew and
    /// hostSpaceRenew; it is 0 until set.
    /// </summary>
    private int    m_iPeriod;
    /// <summary>
    /// Filled only from the replies of hostNew, hostUpdate and hostGetStatus; no request sends it.
    /// </summary>
    private string m_sCipher;
    /// <summary>
    /// Filled from replies of hostNew, hostUpdate, hostBindAdd, hostBindDelete and hostGetStatus;
    /// no request sends it.
    /// </summary>
    private string m_sHost;
    /// <summary>
    /// m_iSpace holds the space size read from replies. m_iSpaceEx is the amount hostAddSpace
    /// sends, and hostGetStatus fills it from the "add" attribute of the reply's space element.
    /// </summary>
    private int    m_iSpace;
    private int    m_iSpaceEx;
    private string m_sDbname;
    /// <summary>
    /// m_iDbspace holds the database size read from replies. m_iDbspaceEx is sent as the database
    /// element by hostAddDataBase, and hostGetStatus fills it from the "add" attribute of the
    /// reply's dbspace element.
    /// </summary>
    private int    m_iDbspace;
    private int    m_iDbspaceEx;
    /// <summary>
    /// Status and both dates are only read from replies; m_sStatus is written by hostGetStatus
    /// alone.
    /// </summary>
    private string m_sStatus;
    private string m_sCreationDate;
    private string m_sExpirationDate;

    /// <summary>
    /// Contact written into the contact element by hostNew and hostSetContact, and replaced as a
    /// whole by hostGetContact.
    /// </summary>
    private DTOHost m_oHostContact = new DTOHost();
    /// <summary>
    /// Bound-domain list. hostCheck, hostBindAdd and hostBindDelete treat element 0 as the domain
    /// of interest. Every request that lists domains writes one bind element per entry, in list
    /// order.
    /// </summary>
    private ArrayList m_aBindDomain = new ArrayList();

    /// <summary>
    /// Public contact that callers fill in directly; setContactAsp moves it into m_oHostContact.
    /// </summary>
    public DTOHost oDTOHost = new DTOHost();

    public APIHost() {
    }

    /**
     * 取出网站中文名
     * @return String 网站中文名
     */
    public string getProduct() {
      return m_sProduct;
    }

    /// <summary>
    /// A name failing Function.checkLength with bounds 1 and 20 records code 3902, returns false
    /// and keeps the previous product. hostUpdate depends on this when it copies the reply's
    /// product back.
    /// </summary>
    public bool setProduct(string sProduct) {
      if (!Function.checkLength(sProduct, 1, 20)) {
        this.setMessage("3902", "网站名称字符串不符合要求，长度范围为1-20");
        return false;
      }
      m_sProduct = sProduct;
      return true;
    }

    public string getUserName() {
      return m_sUserName;
    }

    /// <summary>
    /// Uses the same length check with bounds 1 and 20 as setProduct and records code 3903 when it
    /// fails.
    /// </summary>
    public bool setUserName(string sUsername) {
      if (!Function.checkLength(sUsername, 1, 20)) {
        this.setMessage("3903", "网站web号字符串不符合要求，长度范围为1-20");
      }
      m_sUserName = sUsername;
      return true;
    }

    public ArrayList getBindDomain() {
      return m_aBindDomain;
    }

    /// <summary>
    /// Appends sDomain only when absent, and returns true for a duplicate too. ArrayList.Contains
    /// compares with Equals, so "a.com" and "A.com" are both kept. This stops replies that repeat
    /// known domains from growing the list.
    /// </summary>
    public bool setBindDomain(string sDomain) {
      if (m_aBindDomain.Contains(sDomain)) {
        return true;
      } else {
        m_aBindDomain.Add(sDomain);
        return true;
      }
    }

    /// <summary>
    /// Stores the caller's ArrayList object itself, so later changes the caller makes to that list
    /// show up in the next request.
    /// </summary>
    public bool setBindDomain(ArrayList aDomain) {
      m_aBindDomain = aDomain;
      return true;
    }

    public string getGroup() {
      return m_sGroup;
    }

    public bool setGroup(string sGroup) {
      if (!Function.checkLength(sGroup, 1, 10)) {
        this.setMessage("3905", "机房字符串不符合要求，长度范围为1-10");
      }
      m_sGroup = sGroup;
      return true;
    }

    public int getPeriod() {
      return m_iPeriod;
    }

    /// <summary>
    /// The period is checked as its decimal text, e.g. 3 becomes "3", against bounds 1 and 11.
    /// </summary>
    public bool setPeriod(int iPeriod) {
      if (!Function.checkNumber(iPeriod.ToString(), 1, 11)) {
        this.setMessage("3906", "年限不符合要求，长度范围为1-11");
      }
      m_iPeriod = iPeriod;
      return true;
    }

    /// <summary>
    /// Text failing Function.checkNumber leaves the period unchanged and returns false. Otherwise
    /// Int32.Parse converts it, e.g. "2" becomes 2.
    /// </summary>
    public bool setPeriod(string sPeriod) {
      if (!Function.checkNumber(sPeriod, 1, 11)) {
        this.setMessage("3906", "年限不符合要求，长度范围为1-11");
        return false;
      }
      m_iPeriod = Int32.Parse(sPeriod);
      return true;
    }

    public string getHost() {
      return m_sHost;
    }

    public bool setHost(string sHost) {
      m_sHost = sHost;
      return true;
    }

    public int getSpace() {
      return m_iSpace;
    }

    public bool setSpace(int iSpace) {
      m_iSpace = iSpace;
      return true;
    }

    /// <summary>
    /// An empty string leaves m_iSpace as it was. Any other text goes to Int32.Parse, which throws
    /// FormatException for text such as "10G". setSpaceEx, setDbspace and setDbspaceEx follow the
    /// same rule.
    /// </summary>
    public bool setSpace(string sSpace) {
      if (sSpace != "") {
        m_iSpace = Int32.Parse(sSpace);
      }
      return true;
    }

    public int getSpaceEx() {
      return m_iSpaceEx;
    }

    public bool setSpaceEx(int iSpaceEx) {
      m_iSpaceEx = iSpaceEx;
      return true;
    }

    /// <summary>
    /// Same empty-string rule as setSpace(string).
    /// </summary>
    public bool setSpaceEx(string sSpaceEx) {
      if (sSpaceEx != "") {
        m_iSpaceEx = Int32.Parse(sSpaceEx);
      }
      return true;
    }

    public string getDbname() {
      return m_sDbname;
    }

    public bool setDbname(string sDbname) {
      m_sDbname = sDbname;
      return true;
    }

    public int getDbspace() {
      return m_iDbspace;
    }

    public bool setDbspace(int iDbspace) {
      m_iDbspace = iDbspace;
      return true;
    }

    /// <summary>
    /// Same empty-string rule as setSpace(string).
    /// </summary>
    public bool setDbspace(string sDbspace) {
      if (sDbspace != "") {
        m_iDbspace = Int32.Parse(sDbspace);
      }
      return true;
    }

    public int getDbspaceEx() {
      return m_iDbspaceEx;
    }

    public bool setDbspaceEx(int iDbspaceEx) {
      m_iDbspaceEx = iDbspaceEx;
      return true;
    }

    /// <summary>
    /// Same empty-string rule as setSpace(string).
    /// </summary>
    public bool setDbspaceEx(string sDbspaceEx) {
      if (sDbspaceEx != "") {
        m_iDbspaceEx = Int32.Parse(sDbspaceEx);
      }
      return true;
    }

    public bool setCreationDate(string sCreationDate) {
      m_sCreationDate = sCreationDate;
      return true;
    }

    public string getCreationDate() {
      return m_sCreationDate;
    }

    public bool setExpirationDate(string sExpirationDate) {
      m_sExpirationDate = sExpirationDate;
      return true;
    }

    public string getExpirationDate() {
      return m_sExpirationDate;
    }

    public string getStatus() {
      return m_sStatus;
    }

    public bool setStatus(string sStatus) {
      m_sStatus = sStatus;
      return true;
    }

    public string getCipher() {
      return m_sCipher;
    }

    public bool setCipher(string sCipher) {
      m_sCipher = sCipher;
      return true;
    }

    public DTOHost getContactInfo() {
      return m_oHostContact;
    }

    public bool setContactInfo(DTOHost oDTOHostContact) {
      m_oHostContact = oDTOHostContact;
      return true;
    }

    /// <summary>
    /// Installs the public oDTOHost as the contact (the same object, not a copy). Before that, when
    /// oDTOHost.checkMessage() is true, its code and message are forwarded onto this object through
    /// setMessage.
    /// </summary>
    public bool setContactAsp() {
      if (oDTOHost.checkMessage()) {
        this.setMessage(oDTOHost.getCode(), oDTOHost.getMessage());
      }
      m_oHostContact = oDTOHost;
      return true;
    }

    /// <summary>
    /// Returns the same object as getContactInfo.
    /// </summary>
    public DTOHost getContactAsp() {
      return m_oHostContact;
    }

    /**
     * 绑定域名检查
     * @return bool false 不可以绑定,true 可以绑定
     */
    public bool hostCheck() {
      // Element 0 keys the request. With an empty list the [0] index throws
      // ArgumentOutOfRangeException, so at least one domain must be bound before calling.
      string sDomain = m_aBindDomain[0].ToString();
      if (sDomain == "") {
        this.setMessage("3901", "域名不合法,可能为空");
      }
      // Relies on setXML leaving m_oXML with a /boot/request node. Every bound domain, element 0
      // included, is appended beneath it as a bind element.
      setXML("HOST_CHECK", sDomain);
      XmlNode oRoot = m_oXML.SelectSingleNode("/boot/request");
      XmlElement oElement;
      foreach (string sD in m_aBindDomain) {
        oElement = m_oXML.CreateElement("bind");
        oElement.InnerText = sD;
        oRoot.AppendChild(oElement);
      }

      if (!sendServer()) { 
        return false;
      } else {
        // The reply's bind value goes through setBindDomain(string), so it is appended only when
        // not already in the list.
        setBindDomain(getContent("/boot/result/bind"));
        // Only the exact text "available", after trimming, returns true: " available\n" gives
        // true, while "used" records 3904 and returns false.
        if (getContent("/boot/result/status").Trim() == "available") {
          return true;
        }else{ 
        this.setMessage("3904", "域名不可以绑定");
        return false;
        }
      }
    }

    /**
     * 新网站开通
     * @return bool false 网站开通失败,true 网站开通成功
     */
    public bool hostNew() {
      if (m_sProduct == "" || m_iPeriod.ToString() == "") {
        this.setMessage("3907", "没有获取到开通网站的必要参数");
      }
      // The second argument joins the request's key values with no separator, e.g. product "PK_A"
      // and period 2 give "PK_A2". The other host* methods build it the same way from their own
      // fields.
      setXML("HOST_NEW", m_sProduct + m_iPeriod.ToString());
      XmlNode oRoot = m_oXML.SelectSingleNode("/boot/request");

      // Elements go under /boot/request in this order: product, one bind per domain, group,
      // period, then contact.
      XmlElement oElement = m_oXML.CreateElement("product");
      oElement.InnerText = m_sProduct;
      oRoot.AppendChild(oElement);

      try {
        // "^PK_" is case-sensitive and anchored, so "PK_BASIC" matches but "pk_basic" and
        // "WEB_PK_1" do not. Each domain of a match that fails Function.checkDomain records 3908.
        // Any exception in this block records 3909, for instance Regex.IsMatch throwing
        // ArgumentNullException while m_sProduct is still null.
        if (System.Text.RegularExpressions.Regex.IsMatch(
                m_sProduct, "^PK_")) {
          foreach (string sDomain in m_aBindDomain) {
            if (!Function.checkDomain(sDomain)) {
              this.setMessage("3908", "你买的是打包产品,必须要有域名");
            }
          }
        }
      } catch {
        this.setMessage("3909", "开通网站输入数据的非法，可能为空");
      }

      foreach (string sDomain in m_aBindDomain) {
        oElement = m_oXML.CreateElement("bind");
        oElement.InnerText = sDomain;
        oRoot.AppendChild(oElement);
      }

      oElement = m_oXML.CreateElement("group");
      oElement.InnerText = m_sGroup;
      oRoot.AppendChild(oElement);

      oElement = m_oXML.CreateElement("period");
      oElement.InnerText = m_iPeriod.ToString();
      oRoot.AppendChild(oElement);
      // Ten children in fixed order; street takes getAddress. hostSetContact repeats this block,
      // so a change to the layout must be made in both places.
      DTOHost dtoHost = getContactInfo();
      oElement = m_oXML.CreateElement("contact");

      XmlElement oSubElement = m_oXML.CreateElement("organization");
      oSubElement.InnerText = dtoHost.getOrganization();
      oElement.AppendChild(oSubElement);
      oSubElement = m_oXML.CreateElement("street");
      oSubElement.InnerText = dtoHost.getAddress();
      oElement.AppendChild(oSubElement);
      oSubElement = m_oXML.CreateElement("city");
      oSubElement.InnerText = dtoHost.getCity();
      oElement.AppendChild(oSubElement);
      oSubElement = m_oXML.CreateElement("province");
      oSubElement.InnerText = dtoHost.getProvince();
      oElement.AppendChild(oSubElement);
      oSubElement = m_oXML.CreateElement("country");
      oSubElement.InnerText = dtoHost.getCountry();
      oElement.AppendChild(oSubElement);
      oSubElement = m_oXML.CreateElement("postcode");
      oSubElement.InnerText = dtoHost.getPostcode();
      oElement.AppendChild(oSubElement);
      oSubElement = m_oXML.CreateElement("name");
      oSubElement.InnerText = dtoHost.getName();
      oElement.AppendChild(oSubElement);
      oSubElement = m_oXML.CreateElement("phone");
      oSubElement.InnerText = dtoHost.getPhone();
      oElement.AppendChild(oSubElement);
      oSubElement = m_oXML.CreateElement("fax");
      oSubElement.InnerText = dtoHost.getFax();
      oElement.AppendChild(oSubElement);
      oSubElement = m_oXML.CreateElement("email");
      oSubElement.InnerText = dtoHost.getEmail();
      oElement.AppendChild(oSubElement);

      oRoot.AppendChild(oElement);
      XmlNodeList oXMLNodeList;

      if (!sendServer()) {
        return false;
      } else {
        // Reply values are copied in the order written. If a step throws, for instance Int32.Parse
        // on a non-numeric dbspace, the empty catch stops the copy there: fields already copied
        // keep their new values and later ones keep their old values. The method still returns
        // true.
        try {
          m_sProduct = getContent("/boot/result/product");
          m_sUserName = getContent("/boot/result/username");
          m_sGroup = getContent("/boot/result/group");
          m_sCipher = getContent("/boot/result/cipher");
          m_sHost = getContent("/boot/result/host");
          m_sCreationDate = getContent("/boot/result/creationdate");
          m_sExpirationDate = getContent("boot/result/expirationdate");
          // Reply domains sit under bind/item and are merged through setBindDomain(string), so
          // domains already listed stay and new ones are appended after them.
          oXMLNodeList = m_oServerXML.SelectNodes(
          "//boot/result/bind/item");
          foreach (XmlNode oXMLNode in oXMLNodeList) {
            this.setBindDomain(oXMLNode.InnerText);
          }
          m_sDbname = getContent("/boot/result/dbname");
          m_iDbspace = Int32.Parse(getContent("/boot/result/dbspace"));
          m_iSpace = Int32.Parse(getContent("/boot/result/space"));
        } catch { 
        }
        return true;
      }
    }

    /**
     * 网站更换租用产品
     * @return bool false 网站更换租用产品失败,true 网站更换租用产品成功
     */
    public bool hostUpdate(string sNewProduct) {
      if ((sNewProduct == "") || (m_sUserName == "") ||
          (m_iPeriod.ToString() == "")) {
        this.setMessage("3910", "没有获取到网站变更必要参数");
      }
      // The key joins the new product, the user name and the period, e.g. "WEB_2", "u01" and 1
      // give "WEB_2u011".
      setXML("HOST_UPDATE",
            sNewProduct + m_sUserName + m_iPeriod.ToString());
      XmlNode oRoot = m_oXML.SelectSingleNode("/boot/request");

      XmlElement oElement = m_oXML.CreateElement("product");
      // The text carries the new product and the exist attribute carries the product held before
      // the call, e.g. <product exist="WEB_1">WEB_2</product>.
      oElement.SetAttribute("exist", m_sProduct);
      oElement.InnerText = sNewProduct;
      oRoot.AppendChild(oElement);

      try {
        // Tests m_sProduct, the product held before this call, not sNewProduct.
        if (System.Text.RegularExpressions.Regex.IsMatch(
                m_sProduct, "^PK_")) {
          foreach (string sDomain in m_aBindDomain) {
            if (!Function.checkDomain(sDomain)) {
              this.setMessage("3911", "你买的是打包产品,必须要有域名");
            }
          }
        }
      } catch {
        this.setMessage("3912", "输入数据的非法，可能为空");
      }

      oElement = m_oXML.CreateElement("username");
      oElement.InnerText = m_sUserName;
      oRoot.AppendChild(oElement);

      foreach (string sDomain in m_aBindDomain) {
        oElement = m_oXML.CreateElement("bind");
        oElement.InnerText = sDomain;
        oRoot.AppendChild(oElement);
      }

      oElement = m_oXML.CreateElement("group");
      oElement.InnerText = m_sGroup;
      oRoot.AppendChild(oElement);

      oElement = m_oXML.CreateElement("period");
      oElement.InnerText = m_iPeriod.ToString();
      oRoot.AppendChild(oElement);

      XmlNodeList oXMLNodeList;

      if (!sendServer()) {
        return false;
      } else {
        try {
          // The reply is copied through the setters here. A returned product failing setProduct's
          // length check is not stored, and m_sProduct keeps the old value.
          setProduct(getContent("/boot/result/product"));
          setUserName(getContent("/boot/result/username"));
          setGroup(getContent("/boot/result/group"));
          setCipher(getContent("/boot/result/cipher"));
          setHost(getContent("/boot/result/host"));
          m_sCreationDate = getContent("/boot/result/creationdate");
          m_sExpirationDate = getContent("boot/result/expirationdate");
          oXMLNodeList = m_oServerXML.SelectNodes(
          "//boot/result/bind/item");
          foreach (XmlNode oXMLNode in oXMLNodeList) {
            this.setBindDomain(oXMLNode.InnerText);
          }
          m_sDbname = getContent("/boot/result/dbname");
          m_iDbspace = Int32.Parse(getContent("/boot/result/dbspace"));
          m_iSpace = Int32.Parse(getContent("/boot/result/space"));
        } catch { 
        }
        return true;
      }
    }

    /**
     * 网站续费
     * @return bool false 网站续费失败,true 网站续费成功
     */
    public bool hostRenew() {
      if ((m_sProduct == "") || (m_sUserName == "") ||
          (m_iPeriod.ToString() == "")) {
        this.setMessage("3913", "网站续费没有获取到必要参数");
      }
      // The request carries product, username, the bind list and period, with no group or contact.
      // The reply updates product, user name and expiration date and merges domains.
      setXML("HOST_RENEW", m_sProduct + m_sUserName + m_iPeriod.ToString());
      XmlNode oRoot = m_oXML.SelectSingleNode("/boot/request");

      XmlElement oElement = m_oXML.CreateElement("product");
      oElement.InnerText = m_sProduct;
      oRoot.AppendChild(oElement);

      oElement = m_oXML.CreateElement("username");
      oElement.InnerText = m_sUserName;
      oRoot.AppendChild(oElement);

      try {
        if (System.Text.RegularExpressions.Regex.IsMatch(
                m_sProduct, "^PK_")) {
          foreach (string sDomain in m_aBindDomain) {
            if (!Function.checkDomain(sDomain)) {
              this.setMessage("3914", "你买的是打包产品,必须要有域名");
            }
          }
        }
      } catch {
        this.setMessage("3915", "输入数据的非法，可能为空");
      }

      foreach (string sDomain in m_aBindDomain) {
        oElement = m_oXML.CreateElement("bind");
        oElement.InnerText = sDomain;
        oRoot.AppendChild(oElement);
      }
      oElement = m_oXML.CreateElement("period");
      oElement.InnerText = m_iPeriod.ToString();
      oRoot.AppendChild(oElement);

      XmlNodeList oXMLNodeList;

      if (!sendServer()) {
        return false;
      } else {
        try {
          m_sProduct = getContent("/boot/result/product");
          m_sUserName = getContent("/boot/result/username");
          m_sExpirationDate = getContent("boot/result/expirationdate");
          oXMLNodeList = m_oServerXML.SelectNodes(
              "//boot/result/bind/item");
          foreach (XmlNode oXMLNode in oXMLNodeList) {
            this.setBindDomain(oXMLNode.InnerText);
          }
        } catch { 
        }
        return true;
      }
    }

    /**
     * 空间扩容
     * @return bool false 网站空间扩容失败,true 网站空间扩容成功
     */
    public bool hostAddSpace() {
      if ((m_sProduct == "") || (m_sUserName == "") ||
          (m_iSpaceEx.ToString() == "")) {
        this.setMessage("3916", "扩容没有获取到必要参数");
      }
      // Only the amount in m_iSpaceEx is sent, as the space element. The reply's space replaces
      // m_iSpace as a whole.
      setXML("HOST_ADD_SPACE", m_sProduct + m_sUserName + m_iSpaceEx.ToString());
      XmlNode oRoot = m_oXML.SelectSingleNode("/boot/request");

      XmlElement oElement = m_oXML.CreateElement("product");
      oElement.InnerText = m_sProduct;
      oRoot.AppendChild(oElement);

      oElement = m_oXML.CreateElement("username");
      oElement.InnerText = m_sUserName;
      oRoot.AppendChild(oElement);

      oElement = m_oXML.CreateElement("space");
      oElement.InnerText = m_iSpaceEx.ToString();
      oRoot.AppendChild(oElement);

      if (!sendServer()) {
        return false;
      } else {
        try {
          m_sProduct = getContent("/boot/result/product");
          m_sUserName = getContent("/boot/result/username");
          // If the reply's space is not a number, Int32.Parse throws and the catch swallows it.
          // m_iSpace keeps its old value while product and user name are already updated.
          m_iSpace = Int32.Parse(getContent("/boot/result/space"));
        } catch { 
        }
        return true;
      }
    }

    /**
     * 增加数据库空间
     * @return bool false 增加数据库空间失败,true 增加数据库空间成功
     */
    public bool hostAddDataBase() {
      if ((m_sProduct == "") || (m_sUserName == "") ||
          (m_iDbspaceEx.ToString() == "")) {
        this.setMessage("3917", "增加数据库空间没有获取到必要参数");
      }
      // Same shape as hostAddSpace, but the amount comes from m_iDbspaceEx and goes out as the
      // database element.
      setXML("HOST_ADD_DATABASE", m_sProduct + m_sUserName + m_iDbspaceEx.ToString());
      XmlNode oRoot = m_oXML.SelectSingleNode("/boot/request");

      XmlElement oElement = m_oXML.CreateElement("product");
      oElement.InnerText = m_sProduct;
      oRoot.AppendChild(oElement);

      oElement = m_oXML.CreateElement("username");
      oElement.InnerText = m_sUserName;
      oRoot.AppendChild(oElement);

      oElement = m_oXML.CreateElement("database");
      oElement.InnerText = m_iDbspaceEx.ToString();
      oRoot.AppendChild(oElement);

      if (!sendServer()) {
        return false;
      } else { 
          try { 
              m_sProduct = getContent("/boot/result/product");
              m_sUserName = getContent("/boot/result/username");
              // The reply size is read from the database element, whereas hostNew and
              // hostGetStatus read dbspace.
              m_iDbspace = Int32.Parse(getContent("/boot/result/database"));
          } catch { 
          }
        return true;
      }
    }

    /**
     * 增加绑定域名
     * @return bool false 增加绑定域名失败,true 增加绑定域名成功
     */
    public bool hostBindAdd() {
      // Only element 0 is validated and put into the setXML key, but every entry of the list is
      // sent as a bind element.
      string sNewBindDomain = m_aBindDomain[0].ToString();
      if (!Function.checkDomain(sNewBindDomain)) {
        this.setMessage("3918", "网站域名绑定域名不合法");
      }
      if ((m_sProduct == "") || (m_sUserName == "")) {
        this.setMessage("3919", "网站域名绑定域名没有获取到必要参数");
      }

      setXML("HOST_BIND_ADD",
            m_sProduct + m_sUserName + sNewBindDomain);
      XmlNode oRoot = m_oXML.SelectSingleNode("/boot/request");

      XmlElement oElement = m_oXML.CreateElement("product");
      oElement.InnerText = m_sProduct;
      oRoot.AppendChild(oElement);

      oElement = m_oXML.CreateElement("username");
      oElement.InnerText = m_sUserName;
      oRoot.AppendChild(oElement);

      foreach (string sDomain in m_aBindDomain) {
        oElement = m_oXML.CreateElement("bind");
        oElement.InnerText = sDomain;
        oRoot.AppendChild(oElement);
      }

      XmlNodeList oXMLNodeList;

      if (!sendServer()) {
        return false;
      } else { 
          try { 
              m_sProduct = getContent("/boot/result/product");
              m_sUserName = getContent("/boot/result/username");
              m_sHost = getContent("/boot/result/host");
              oXMLNodeList = m_oServerXML.SelectNodes(
              "//boot/result/bind/item");
              // Reading the reply can only append to m_aBindDomain; no entry is ever removed by a
              // reply.
              foreach (XmlNode oXMLNode in oXMLNodeList) {
                this.setBindDomain(oXMLNode.InnerText);
              }
          } catch { 
          }
        return true;
      }
    }

    /**
     * 删除绑定域名
     * @return bool false 删除绑定域名失败,true 删除绑定域名成功
     */
    public bool hostBindDelete() {
      // Same request shape as hostBindAdd, differing only in the operation name and codes 3920 and
      // 3921.
      string sNewBindDomain = m_aBindDomain[0].ToString();
      if (!Function.checkDomain(sNewBindDomain)) {
        this.setMessage("3920", "解除域名绑定域名不合法");
      }
      if ((m_sProduct == "") || (m_sUserName == "")) {
        this.setMessage("3921", "解除域名绑定没有获取到必要参数");
      }
      setXML("HOST_BIND_DELETE",
            m_sProduct + m_sUserName + sNewBindDomain);
      XmlNode oRoot = m_oXML.SelectSingleNode("/boot/request");

      XmlElement oElement = m_oXML.CreateElement("product");
      oElement.InnerText = m_sProduct;
      oRoot.AppendChild(oElement);

      oElement = m_oXML.CreateElement("username");
      oElement.InnerText = m_sUserName;
      oRoot.AppendChild(oElement);

      foreach (string sDomain in m_aBindDomain) {
        oElement = m_oXML.CreateElement("bind");
        oElement.InnerText = sDomain;
        oRoot.AppendChild(oElement);
      }

      XmlNodeList oXMLNodeList;

      if (!sendServer()) {
        return false;
      } else { 
          try { 
              m_sProduct = getContent("/boot/result/product");
              m_sUserName = getContent("/boot/result/username");
              m_sHost = getContent("/boot/result/host");
              oXMLNodeList = m_oServerXML
                  .SelectNodes("//boot/result/bind/item");
              // The list is merged as in hostBindAdd, so entries present before the call remain
              // after it.
              foreach (XmlNode oXMLNode in oXMLNodeList) {
                this.setBindDomain(oXMLNode.InnerText);
              }
          } catch { 
          }
        return true;
      }
    }

    /**
     * 获取状态
     * @return bool false 获取失败,true 获取成功
     */
    public bool hostGetStatus() {
      if ((m_sProduct == "") || (m_sUserName == "")) {
        this.setMessage("3922", "没有获取到获取网站状态的必要参数");
      }
      // The request sends only product and username. This method reads the most reply fields, and
      // it alone sets m_sStatus.
      setXML("HOST_GET_STATUS", m_sProduct + m_sUserName);
      XmlNode oRoot = m_oXML.SelectSingleNode("/boot/request");

      XmlElement oElement = m_oXML.CreateElement("product");
      oElement.InnerText = m_sProduct;
      oRoot.AppendChild(oElement);

      oElement = m_oXML.CreateElement("username");
      oElement.InnerText = m_sUserName;
      oRoot.AppendChild(oElement);

      if (!sendServer()) {
        return false;
      } else { 
          try { 
              m_sProduct = getContent("/boot/result/product");
              m_sUserName = getContent("/boot/result/username");
              m_sGroup = getContent("/boot/result/group");
              m_sCipher = getContent("/boot/result/cipher");
              m_sStatus = getContent("/boot/result/status");
              m_sHost = getContent("/boot/result/host");
              m_sCreationDate = getContent("/boot/result/creationdate");
              m_sExpirationDate = getContent("/boot/result/expirationdate");
              XmlNodeList oXMLNodeList = m_oServerXML
                  .SelectNodes("//boot/result/bind/item");
              foreach (XmlNode oXMLNode in oXMLNodeList) {
                this.setBindDomain(oXMLNode.InnerText);
              }
              // A missing or non-numeric space value stops the copy here, before dbname and the
              // database sizes are read.
              m_iSpace = Int32.Parse(getContent("/boot/result/space"));
              // getAttributes reads the add attribute: <space add="50">200</space> gives m_iSpace
              // 200 and m_iSpaceEx 50, and dbspace is read the same way below.
              m_iSpaceEx = Int32.Parse(getAttributes(
                      "/boot/result/space", "add"));

              m_sDbname = getContent("/boot/result/dbname");
              m_iDbspace = Int32.Parse(getContent("/boot/result/dbspace"));
              m_iDbspaceEx = Int32.Parse(getAttributes(
                      "/boot/result/dbspace", "add"));
          } catch { 
          }
        return true;
      }
    }

    /**
     * 获取联系人信息
     * @return bool false 获取失败,true 获取成功
     */
    public bool hostGetContact() {
      if ((m_sProduct == "") || (m_sUserName == "")) {
        this.setMessage("3923", "没有获取到获取网站联系人信息的必要参数");
      }
      setXML("HOST_GET_CONTACT", m_sProduct + m_sUserName);
      XmlNode oRoot = m_oXML.SelectSingleNode("/boot/request");

      XmlElement oElement = m_oXML.CreateElement("product");
      oElement.InnerText = m_sProduct;
      oRoot.AppendChild(oElement);

      oElement = m_oXML.CreateElement("username");
      oElement.InnerText = m_sUserName;
      oRoot.AppendChild(oElement);

      if (!sendServer()) {
        return false;
      } else { 
          try { 
              // A fresh DTOHost is filled and installed only after all ten reads. If any read
              // throws, the previous contact stays whole.
              DTOHost dtoContact = new DTOHost();

              dtoContact.setOrganization(getContent(
                      "/boot/result/contact/organization"));
              // The reply's street goes into setAddress, mirroring how requests fill street from
              // getAddress.
              dtoContact.setAddress(getContent("/boot/result/contact/street"));
              dtoContact.setCity(getContent("/boot/result/contact/city"));
              dtoContact.setProvince(getContent("/boot/result/contact/province"));
              dtoContact.setCountry(getContent("/boot/result/contact/country"));
              dtoContact.setPostcode(getContent("/boot/result/contact/postcode"));
              dtoContact.setName(getContent("/boot/result/contact/name"));
              dtoContact.setPhone(getContent("/boot/result/contact/phone"));
              dtoContact.setFax(getContent("/boot/result/contact/fax"));
              dtoContact.setEmail(getContent("/boot/result/contact/email"));

              this.setContactInfo(dtoContact);
          } catch { 
          }
        return true;
      }
    }

    /**
     * 设置联系人信息
     * @return bool false 设置失败,true 设置成功
     */
    public bool hostSetContact() {
      if ((m_sProduct == "") || (m_sUserName == "")) {
        this.setMessage("3924", "没有获取到修改网站联系人信息必要参数");
      }
      // Sends product, username, the bind list and the contact. Nothing is read back from the
      // reply, so local fields are the same after success as before.
      setXML("HOST_SET_CONTACT", m_sProduct + m_sUserName);
      XmlNode oRoot = m_oXML.SelectSingleNode("/boot/request");

      XmlElement oElement = m_oXML.CreateElement("product");
      oElement.InnerText = m_sProduct;
      oRoot.AppendChild(oElement);

      oElement = m_oXML.CreateElement("username");
      oElement.InnerText = m_sUserName;
      oRoot.AppendChild(oElement);

      foreach (string sDomain in m_aBindDomain) {
        oElement = m_oXML.CreateElement("bind");
        oElement.InnerText = sDomain;
        oRoot.AppendChild(oElement);
      }
      DTOHost dtoHost = getContactInfo();
      oElement = m_oXML.CreateElement("contact");

      XmlElement oSubElement = m_oXML.CreateElement("organization");
      oSubElement.InnerText = dtoHost.getOrganization();
      oElement.AppendChild(oSubElement);
      oSubElement = m_oXML.CreateElement("street");
      oSubElement.InnerText = dtoHost.getAddress();
      oElement.AppendChild(oSubElement);
      oSubElement = m_oXML.CreateElement("city");
      oSubElement.InnerText = dtoHost.getCity();
      oElement.AppendChild(oSubElement);
      oSubElement = m_oXML.CreateElement("province");
      oSubElement.InnerText = dtoHost.getProvince();
      oElement.AppendChild(oSubElement);
      oSubElement = m_oXML.CreateElement("country");
      oSubElement.InnerText = dtoHost.getCountry();
      oElement.AppendChild(oSubElement);
      oSubElement = m_oXML.CreateElement("postcode");
      oSubElement.InnerText = dtoHost.getPostcode();
      oElement.AppendChild(oSubElement);
      oSubElement = m_oXML.CreateElement("name");
      oSubElement.InnerText = dtoHost.getName();
      oElement.AppendChild(oSubElement);
      oSubElement = m_oXML.CreateElement("phone");
      oSubElement.InnerText = dtoHost.getPhone();
      oElement.AppendChild(oSubElement);
      oSubElement = m_oXML.CreateElement("fax");
      oSubElement.InnerText = dtoHost.getFax();
      oElement.AppendChild(oSubElement);
      oSubElement = m_oXML.CreateElement("email");
      oSubElement.InnerText = dtoHost.getEmail();
      oElement.AppendChild(oSubElement);

      oRoot.AppendChild(oElement);

      if (!sendServer()) {
        return false;
      } else { 
        return true;
      }
    }

    /**
     * 网站数据库续费
     * @return bool false 网站数据库续费失败,true 网站数据库续费成功
     */
    public bool hostDataBaseRenew() {
      if ((m_sProduct == "") || (m_sUserName == "") ||
          (m_iPeriod.ToString() == "")) {
        this.setMessage("3913", "网站续费没有获取到必要参数");
      }
      // Reuses code 3913 from hostRenew. Unlike the other methods, the reply reads here are
      // outside any try block, so whatever getContent throws reaches the caller.
      setXML("HOST_RENEW_DATABASE", m_sProduct + m_sUserName + m_iPeriod.ToString());
      XmlNode oRoot = m_oXML.SelectSingleNode("/boot/request");

      XmlElement oElement = m_oXML.CreateElement("product");
      oElement.InnerText = m_sProduct;
      oRoot.AppendChild(oElement);

      oElement = m_oXML.CreateElement("username");
      oElement.InnerText = m_sUserName;
      oRoot.AppendChild(oElement);

      oElement = m_oXML.CreateElement("period");
      oElement.InnerText = m_iPeriod.ToString();
      oRoot.AppendChild(oElement);

      if (!sendServer()) {
        return false;
      } else { 
          m_sProduct = getContent("/boot/result/product");
          m_sUserName = getContent("/boot/result/username");
          m_sExpirationDate = getContent("boot/result/expirationdate");
        return true;
      }
    }

    /**
     * 网站空间续费
     * @return bool false 网站空间续费失败,true 网站空间续费成功
     */
    public bool hostSpaceRenew() {
      if ((m_sProduct == "") || (m_sUserName == "") ||
          (m_iPeriod.ToString() == "")) {
        this.setMessage("3913", "网站续费没有获取到必要参数");
      }
      // Same as hostDataBaseRenew apart from the operation name, and it also records code 3913.
      setXML("HOST_RENEW_SPACE", m_sProduct + m_sUserName + m_iPeriod.ToString());
      XmlNode oRoot = m_oXML.SelectSingleNode("/boot/request");

      XmlElement oElement = m_oXML.CreateElement("product");
      oElement.InnerText = m_sProduct;
      oRoot.AppendChild(oElement);

      oElement = m_oXML.CreateElement("username");
      oElement.InnerText = m_sUserName;
      oRoot.AppendChild(oElement);

      oElement = m_oXML.CreateElement("period");
      oElement.InnerText = m_iPeriod.ToString();
      oRoot.AppendChild(oElement);

      if (!sendServer()) {
        return false;
      } else { 
          m_sProduct = getContent("/boot/result/product");
          m_sUserName = getContent("/boot/result/username");
          m_sExpirationDate = getContent("boot/result/expirationdate");
        return true;
      }
    }

  }
}
