/*
 * Sends domain-registry requests and keeps one mutable domain record in its fields. The requests
 * cover availability, registration, removal, renewal, status, contacts, name servers, hosts,
 * transfer and cipher change. Callers fill the record through the set methods, then call one
 * domain* action. Each action calls setXML, appends elements under /boot/request in m_oXML, calls
 * sendServer, and on success copies reply values back into the fields through getContent or
 * m_oServerXML. Most failed checks only call setMessage and carry on, so a true return does not
 * show that every check passed. Reply handlers merge into the list fields, so entries from earlier
 * calls stay unless a list setter replaces the list.
 */
using System;
using System.Xml;
using System.Web;
using System.Collections;

namespace DevKit.Core
{
    /// <summary>
    /// Inherits setMessage, setXML, m_oXML, sendServer, getContent, getAttributes and m_oServerXML
    /// from InitFactory, and every action below relies on them. One instance keeps its fields and
    /// lists between calls, so reusing it for a second domain keeps the earlier list entries.
    /// </summary>
    public class APIDomain : InitFactory
    {
        #region [ 声明变量 ]
        /// <summary>
        /// Sent as domainname by every action except domainDnsDeclare. Most successful actions
        /// overwrite it with the domainname from the reply.
        /// </summary>
        private String m_sDomainName;
        /// <summary>
        /// Sent only by domainCheck and domainNew. domainCheck and domainGetStatus refresh it from
        /// the reply.
        /// </summary>
        private String m_sDomainComplex;
        /// <summary>
        /// setEncode checks it against ENG and CHI. Every action except domainDnsDeclare sends it
        /// as encode.
        /// </summary>
        private String m_sEncode;
        /// <summary>
        /// Filled from the reply of domainNew or domainGetStatus. domainTransferSubmit sends it as
        /// cipher and domainSetCipher sends it as oldcipher.
        /// </summary>
        private String m_sCipher;
        private String m_sCreationDate;
        private String m_sExpirationDate;
        /// <summary>
        /// Stays 0 until setPeriod stores a value. Actions send it as its decimal text, so an unset
        /// period goes out as "0".
        /// </summary>
        private int m_iPeriod;
        /// <summary>
        /// Used only by domainDnsDeclare. domainTransferCheck also overwrites it from its reply.
        /// </summary>
        private String m_sRegistrar;
        /// <summary>
        /// Holds name-server strings. The single-value setter skips exact duplicates, but the list
        /// setter replaces the whole list.
        /// </summary>
        private ArrayList m_aNameServer = new ArrayList();
        /// <summary>
        /// Each entry is a Hashtable with string values under "ip" and "name", and ip may be "".
        /// The host actions read only entry 0.
        /// </summary>
        private ArrayList m_aHost = new ArrayList();
        /// <summary>
        /// Each entry is a Hashtable with "tag" and "value" strings. domainSetStatus sends them,
        /// and the status readers merge reply items into this list.
        /// </summary>
        private ArrayList m_aStatus = new ArrayList();
        /// <summary>
        /// Each entry is a Hashtable with "tag" (ORG, ADM, BILL or TECH) and "contact" (a
        /// DTODomain). Several entries may share a tag, and the builders send them in list order.
        /// </summary>
        private ArrayList m_aDomainContact = new ArrayList();
        /// <summary>
        /// Public scratch contact. The caller fills it, then calls setContactAsp, which stores it
        /// and puts a fresh instance here.
        /// </summary>
        public DTODomain oDTODomain = new DTODomain();
        #endregion
        #region [ 设置变量值 ]
        public Boolean setDomainName(String sDomainName)
        {
            // Function.checkLength runs with bounds 1 and 67. On failure it records 2901, but the
            // name is still stored and true is returned.
            if (!Function.checkLength(sDomainName, 1, 67)) { setMessage("2901", "域名长度不符合要求"); }
            m_sDomainName = sDomainName;
            return true;
        }
        public String getDomainName()
        {
            return this.m_sDomainName;
        }
        public Boolean setDomainComplex(String sDomainComplex)
        {
            m_sDomainComplex = sDomainComplex;
            return true;
        }
        public String getDomainComplex()
        {
            return this.m_sDomainComplex;
        }
        public Boolean setEncode(String sEncode)
        {
            // The comparison is exact and case-sensitive, so "eng" records 2903. The value is
            // still stored afterwards.
            if (sEncode != "ENG" && sEncode != "CHI") { setMessage("2903", "域名编码必须为ENG或CHI"); }
            m_sEncode = sEncode;
            return true;
        }
        public String getEncode()
        {
            return this.m_sEncode;
        }
        public Boolean setCipher(String sCipher)
        {
            m_sCipher = sCipher;
            return true;
        }
        public String getCipher()
        {
            return this.m_sCipher;
        }
        public Boolean setCreationDate(String sCreationDate)
        {
            m_sCreationDate = sCreationDate;
            return true;
        }
        public String getCreationDate()
        {
            return this.m_sCreationDate;
        }
        public Boolean setExpirationDate(String sExpirationDate)
        {
            m_sExpirationDate = sExpirationDate;
            return true;
        }
        public String getExpirationDate()
        {
            return this.m_sExpirationDate;
        }
        public Boolean setPeriod(int iPeriod)
        {
            // The int is turned into text for Function.checkNumber with bounds 1 and 4. On failure
            // it records 2905, but this overload still stores the value and returns true.
            if (!Function.checkNumber(iPeriod.ToString(), 1, 4)) { setMessage("2905", "注册年限为1-4个字符"); }
            m_iPeriod = iPeriod;
            return true;
        }
        public Boolean setPeriod(String sPeriod)
        {
            // Unlike the int overload, a failed check here returns false and leaves m_iPeriod
            // unchanged. int.Parse is reached only after checkNumber has accepted the text.
            if (!Function.checkNumber(sPeriod, 1, 4)) { setMessage("29055", "注册年限为1-4个字符"); return false; }
            m_iPeriod = int.Parse(sPeriod);
            return true;
        }
        public int getPeriod()
        {
            return this.m_iPeriod;
        }
        public Boolean setRegistrar(String sRegistrar)
        {
            // Accepts exactly "CNNIC", "ICANN" or "PIR", compared case-sensitively. Any other
            // value records 2906 and is still stored.
            if (sRegistrar != "CNNIC" && sRegistrar != "ICANN" && sRegistrar != "PIR") { setMessage("2906", "注册年限为1-4个字符"); }
            m_sRegistrar = sRegistrar;
            return true;
        }
        public String getRegistrar()
        {
            return this.m_sRegistrar;
        }
        public Boolean setNameServer(String sNameServer)
        {
            // A failed Function.checkDomain records 2907, but the value is still added.
            if (!Function.checkDomain(sNameServer)) { setMessage("2907", "NameServer必须为英文域名格式"); }
            // ArrayList.Contains uses string equality, which is case-sensitive. Adding "a" twice
            // keeps one entry, while "a" and "A" are both kept.
            if (m_aNameServer.Contains(sNameServer)) { return true; }
            else { m_aNameServer.Add(sNameServer); return true; }
        }
        public Boolean setNameServer(ArrayList aNameServer)
        {
            // Each element is cast to String by the foreach, so a non-string element throws
            // InvalidCastException. Names that fail checkDomain only record 2907.
            foreach (String s in aNameServer) { if (!Function.checkDomain(s)) { setMessage("2907", "NameServer必须为英文域名格式"); } }
            // Stores the caller's list reference, not a copy, and discards the previous list.
            // Later single-value additions and reply merges therefore change the caller's
            // ArrayList.
            m_aNameServer = aNameServer;
            return true;
        }
        public ArrayList getNameServer()
        {
            return this.m_aNameServer;
        }
        public Boolean setHost(String sIP, String sName)
        {
            // An empty ip skips the IP check, which allows name-only hosts. The name is not
            // validated in this overload.
            if (sIP != "" && !Function.checkIP(sIP)) { setMessage("2908", "Host的ip必须为标准ip格式"); }
            // Deduplicates on the ip and name pair. ("X","h") added twice gives one entry, but
            // ("","h") and ("X","h") give two. Existing entries need non-null "ip" and "name"
            // values, because ToString is called on them.
            foreach (Hashtable h in m_aHost) { if (h["ip"].ToString() == sIP && h["name"].ToString() == sName) { return true; } }
            Hashtable oH = new Hashtable();
            oH.Add("ip", sIP);
            oH.Add("name", sName);
            m_aHost.Add(oH);
            return true;
        }
        public Boolean setHost(String sName)
        {
            // Adds no checks and skips duplicates detection, so the same name can appear twice. ip
            // is stored as "" so that later h["ip"].ToString() calls work.
            Hashtable oH = new Hashtable();
            oH.Add("ip", "");
            oH.Add("name", sName);
            m_aHost.Add(oH);
            return true;
        }
        public Boolean setHost(ArrayList aHost)
        {
            // Each element must be a Hashtable with non-null "name" and "ip", since ToString is
            // called on both. Failed checks record 2908 and the loop continues.
            foreach (Hashtable h in aHost)
            {
                if (!Function.checkDomain(h["name"].ToString())) { setMessage("2908", "Host的name必须为英文域名格式"); }
                if (h["ip"].ToString() != "" && !Function.checkIP(h["ip"].ToString())) { setMessage("2908", "Host的ip必须为标准ip格式"); }
            }
            // Replaces the host list with the caller's reference without copying it. The host
            // actions then read element 0 of this list.
            m_aHost = aHost;
            return true;
        }
        public ArrayList getHost()
        {
            return this.m_aHost;
        }
        public Boolean setStatus(String sTag, String sValue)
        {
            // Deduplicates on the tag and value pair. domainGetStatus and domainSetStatus depend
            // on this to merge reply items without repeating entries they already hold.
            foreach (Hashtable h in m_aStatus) { if (h["tag"].ToString() == sTag && h["value"].ToString() == sValue) { return true; } }
            Hashtable oS = new Hashtable();
            oS.Add("tag", sTag);
            oS.Add("value", sValue);
            m_aStatus.Add(oS);
            return true;
        }
        public Boolean setStatus(ArrayList aStatus)
        {
            // Replaces the list without checks. domainSetStatus later reads "tag" and "value" from
            // each element, so every element must be a Hashtable carrying both.
            m_aStatus = aStatus;
            return true;
        }
        public ArrayList getStatus()
        {
            return this.m_aStatus;
        }
        public Boolean setDomainContact(DTODomain oContact, String sTag)
        {
            // The tag check is case-sensitive and a failure records 2910. No duplicate check
            // follows, so two calls with "ADM" store two ADM entries.
            if (sTag != "ORG" && sTag != "ADM" && sTag != "BILL" && sTag != "TECH") { setMessage("2910", "联系人类型必须为ORG、ADM、BILL、TECH"); }
            // Any message already pending on the contact (checkMessage true) is copied onto this
            // object with the same code and text.
            if (oContact.checkMessage()) { setMessage(oContact.getCode(), oContact.getMessage()); }
            Hashtable hashContact = new Hashtable();
            hashContact.Add("tag", sTag);
            hashContact.Add("contact", oContact);
            m_aDomainContact.Add(hashContact);
            return true;
        }

        /// <summary>
        /// Registers the public oDTODomain under sTag with the same checks as setDomainContact.
        /// Typical order: fill oDTODomain, call setContactAsp("ORG"), fill it again, call
        /// setContactAsp("ADM").
        /// </summary>
        public Boolean setContactAsp(String sTag)
        {
            if (sTag != "ORG" && sTag != "ADM" && sTag != "BILL" && sTag != "TECH") { setMessage("2910", "联系人类型必须为ORG、ADM、BILL、TECH"); }
            if (oDTODomain.checkMessage()) { setMessage(oDTODomain.getCode(), oDTODomain.getMessage()); }
            Hashtable hashContact = new Hashtable();
            hashContact.Add("tag", sTag);
            hashContact.Add("contact", oDTODomain);
            m_aDomainContact.Add(hashContact);
            // Swaps in a new instance so that later edits through oDTODomain do not change the
            // contact already stored.
            oDTODomain = new DTODomain();
            return true;
        }

        public DTODomain getContactAsp(String sTag)
        {
            // The check records 2911 for an unknown tag. getDomainContact then repeats the same
            // check, so a bad tag records 2911 twice.
            if (sTag != "ORG" && sTag != "ADM" && sTag != "BILL" && sTag != "TECH") { setMessage("2911", "联系人类型必须为ORG、ADM、BILL、TECH"); }
            return getDomainContact(sTag);
        }

        public Boolean setDomainContact(ArrayList aDomainContact)
        {
            // The list is stored by reference before the loop runs. Elements whose "contact" is
            // not a DTODomain are skipped here, but the request builders call methods on each
            // contact directly.
            m_aDomainContact = aDomainContact;
            foreach (Hashtable hashContact in aDomainContact)
            {
                DTODomain oC = hashContact["contact"] as DTODomain;
                if (oC != null && oC.checkMessage()) { setMessage(oC.getCode(), oC.getMessage()); }
            }
            return true;
        }
        public ArrayList getDomainContact()
        {
            return this.m_aDomainContact;
        }
        /// <summary>
        /// Linear search that returns the first entry with a matching tag, or null when none
        /// matches.
        /// </summary>
        public DTODomain getDomainContact(String sTag)
        {
            if (sTag != "ORG" && sTag != "ADM" && sTag != "BILL" && sTag != "TECH") { setMessage("2911", "联系人类型必须为ORG、ADM、BILL、TECH"); }
            foreach (Hashtable hashContact in m_aDomainContact)
            {
                // The as cast yields null when the stored value is not a DTODomain.
                if (hashContact["tag"].ToString() == sTag) { return hashContact["contact"] as DTODomain; }
            }
            return null;
        }
        #endregion
        #region [ 三、APIDOMAIN操作动作 ]
        #region [ 1、域名可否注册 ]
        /// <summary>
        /// Asks the server whether m_sDomainName can be registered. Returns true only for a reply
        /// status of "available".
        /// </summary>
        public Boolean domainCheck()
        {
            // Missing data only records 2921. The request is still built and sent.
            if (m_sDomainName == "" || m_sEncode == "") { setMessage("2921", "缺少域名相关信息"); }
            // Starts the request. The following lines rely on setXML leaving a /boot/request node
            // in m_oXML.
            setXML("DOMAIN_CHECK", m_sDomainName);
            XmlNode oNodeRoot = m_oXML.SelectSingleNode("/boot/request");
            XmlElement oElement = m_oXML.CreateElement("domainname");
            oElement.InnerText = m_sDomainName;
            oNodeRoot.AppendChild(oElement);
            oElement = m_oXML.CreateElement("domaincomplex");
            oElement.InnerText = m_sDomainComplex;
            oNodeRoot.AppendChild(oElement);
            oElement = m_oXML.CreateElement("encode");
            oElement.InnerText = m_sEncode;
            oNodeRoot.AppendChild(oElement);
            // When sendServer fails, false is returned and no field is touched.
            if (!sendServer()) { return false; }
            else
            {
                // Name, complexity and encoding are overwritten from the reply even when the
                // domain turns out to be unavailable.
                m_sDomainName = getContent("/boot/result/domainname");
                m_sDomainComplex = getContent("/boot/result/domaincomplex");
                m_sEncode = getContent("/boot/result/encode");
                // Trim allows whitespace around the status. Any other text, including "Available",
                // records 2901 and returns false.
                if (getContent("/boot/result/status").Trim() == "available") { return true; }
                else
                {
                    setMessage("2901", "域名不可以注册");
                    return false;
                }
            }
        }
        #endregion
        #region [ 2、域名注册 ]
        /// <summary>
        /// Registers the domain with its period, name servers and every stored contact. On success
        /// it stores cipher, creation date and expiration date from the reply.
        /// </summary>
        public Boolean domainNew()
        {
            if (m_sDomainName == "" || m_sEncode == "" || m_iPeriod.ToString() == "") { setMessage("2922", "缺少域名相关信息"); }
            String sNameOrg = "";
            int iCount = 0;
            // ORG assigns sNameOrg and ADM appends to it. With ORG organisations "A" and "B" and
            // ADM email "E" in that order, the result is "ABE". If the ADM entry comes first, the
            // ORG assignment wipes out "E" and leaves "AB". BILL and TECH entries are ignored
            // here.
            foreach (Hashtable hashContact in m_aDomainContact)
            {
                if (hashContact["tag"].ToString() == "ORG")
                {
                    DTODomain oOrg = hashContact["contact"] as DTODomain;
                    sNameOrg = oOrg.getOrganizationZH() + oOrg.getOrganizationEN();
                    iCount++;
                }
                if (hashContact["tag"].ToString() == "ADM")
                {
                    DTODomain oAdm = hashContact["contact"] as DTODomain;
                    sNameOrg += oAdm.getEmail();
                    iCount++;
                }
            }
            // Counts ORG and ADM entries together, so two ADM entries and no ORG also pass. A
            // shortfall only records 2922.
            if (iCount < 2) { setMessage("2922", "缺少域名联系人信息"); }
            // The second setXML argument concatenates name, period text and sNameOrg. Name "N",
            // period 2 and "ABE" give "N2ABE".
            setXML("DOMAIN_NEW", m_sDomainName + m_iPeriod.ToString() + sNameOrg);
            XmlNode oNodeRoot = m_oXML.SelectSingleNode("/boot/request");
            XmlElement oElement = m_oXML.CreateElement("domainname");
            oElement.InnerText = m_sDomainName;
            oNodeRoot.AppendChild(oElement);
            oElement = m_oXML.CreateElement("domaincomplex");
            oElement.InnerText = m_sDomainComplex;
            oNodeRoot.AppendChild(oElement);
            oElement = m_oXML.CreateElement("encode");
            oElement.InnerText = m_sEncode;
            oNodeRoot.AppendChild(oElement);
            oElement = m_oXML.CreateElement("period");
            oElement.InnerText = m_iPeriod.ToString();
            oNodeRoot.AppendChild(oElement);
            XmlElement oItem;
            // The nameserver element is always appended, even when the list is empty. It holds one
            // item per server, in list order.
            oElement = m_oXML.CreateElement("nameserver");
            foreach (String s in m_aNameServer)
            {
                oItem = m_oXML.CreateElement("item");
                oItem.InnerText = s;
                oElement.AppendChild(oItem);
            }
            oNodeRoot.AppendChild(oElement);
            XmlElement oContact;
            // One contact element per stored entry, in list order, with the tag as an attribute.
            // The children follow a fixed order that matches domainSetContact,
            // domainTransferSubmit and the parsing in domainGetContact. oC must not be null.
            foreach (Hashtable hashContact in m_aDomainContact)
            {
                oElement = m_oXML.CreateElement("contact");
                oElement.SetAttribute("tag", hashContact["tag"].ToString());
                DTODomain oC = hashContact["contact"] as DTODomain;
                oContact = m_oXML.CreateElement("organizationzh");
                oContact.InnerText = oC.getOrganizationZH();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("organizationen");
                oContact.InnerText = oC.getOrganizationEN();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("streetzh");
                oContact.InnerText = oC.getStreetZH();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("streeten");
                oContact.InnerText = oC.getStreetEN();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("cityzh");
                oContact.InnerText = oC.getCityZH();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("cityen");
                oContact.InnerText = oC.getCityEN();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("province");
                oContact.InnerText = oC.getProvince();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("country");
                oContact.InnerText = oC.getCountry();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("postcode");
                oContact.InnerText = oC.getPostcode();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("namezh");
                oContact.InnerText = oC.getNameZH();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("nameen");
                oContact.InnerText = oC.getNameEN();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("phoneregioncode");
                oContact.InnerText = oC.getPhoneRegionCode();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("phoneareacode");
                oContact.InnerText = oC.getPhoneAreaCode();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("phonenumber");
                oContact.InnerText = oC.getPhoneNumber();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("phoneext");
                oContact.InnerText = oC.getPhoneExt();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("faxregioncode");
                oContact.InnerText = oC.getFaxRegionCode();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("faxareacode");
                oContact.InnerText = oC.getFaxAreaCode();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("faxnumber");
                oContact.InnerText = oC.getFaxNumber();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("faxext");
                oContact.InnerText = oC.getFaxExt();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("email");
                oContact.InnerText = oC.getEmail();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("manager");
                oContact.InnerText = oC.getManager();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("trade");
                oContact.InnerText = oC.getTrade();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("additional");
                oContact.InnerText = oC.getAdditional();
                oElement.AppendChild(oContact);
                oNodeRoot.AppendChild(oElement);
            }
            if (!sendServer()) { return false; }
            else
            {
                // Only cipher and the two dates come back. Domain name, encoding and the lists are
                // not refreshed from this reply.
                m_sCipher = getContent("/boot/result/cipher");
                m_sCreationDate = getContent("/boot/result/creationdate");
                m_sExpirationDate = getContent("/boot/result/expirationdate");
                return true;
            }
        }
        #endregion
        #region [ 3、域名删除 ]
        /// <summary>
        /// Asks the server to remove the domain, sending only domainname and encode. Local lists
        /// and contacts are left as they are.
        /// </summary>
        public Boolean domainRemove()
        {
            // Missing data only records 2923 and the request is still sent.
            if (m_sDomainName == "" || m_sEncode == "") { setMessage("2923", "缺少域名相关信息"); }
            setXML("DOMAIN_REMOVE", m_sDomainName);
            XmlNode oNodeRoot = m_oXML.SelectSingleNode("/boot/request");
            XmlElement oElement = m_oXML.CreateElement("domainname");
            oElement.InnerText = m_sDomainName;
            oNodeRoot.AppendChild(oElement);
            oElement = m_oXML.CreateElement("encode");
            oElement.InnerText = m_sEncode;
            oNodeRoot.AppendChild(oElement);
            if (!sendServer()) { return false; }
            else
            {
                m_sDomainName = getContent("/boot/result/domainname");
                m_sEncode = getContent("/boot/result/encode");
                return true;
            }
        }
        #endregion
        #region [ 4、域名续费 ]
        /// <summary>
        /// Renews for m_iPeriod. setXML receives name plus period, so "N" with 3 gives "N3". A
        /// successful reply updates the expiration date.
        /// </summary>
        public Boolean domainRenew()
        {
            // Missing data only records 2924. The period is sent as its text even when it is still
            // 0.
            if (m_sDomainName == "" || m_sEncode == "" || m_iPeriod.ToString() == "") { setMessage("2924", "缺少域名相关信息"); }
            setXML("DOMAIN_RENEW", m_sDomainName + m_iPeriod.ToString());
            XmlNode oNodeRoot = m_oXML.SelectSingleNode("/boot/request");
            XmlElement oElement = m_oXML.CreateElement("domainname");
            oElement.InnerText = m_sDomainName;
            oNodeRoot.AppendChild(oElement);
            oElement = m_oXML.CreateElement("encode");
            oElement.InnerText = m_sEncode;
            oNodeRoot.AppendChild(oElement);
            oElement = m_oXML.CreateElement("period");
            oElement.InnerText = m_iPeriod.ToString();
            oNodeRoot.AppendChild(oElement);
            if (!sendServer()) { return false; }
            else
            {
                m_sDomainName = getContent("/boot/result/domainname");
                m_sEncode = getContent("/boot/result/encode");
                m_sExpirationDate = getContent("/boot/result/expirationdate");
                return true;
            }
        }

        #endregion
        #region [ 5、获取域名状态 ]
        /// <summary>
        /// Reads the domain's current details. The scalar fields are overwritten, while name
        /// servers, hosts and statuses from the reply are merged into the existing lists.
        /// </summary>
        public Boolean domainGetStatus()
        {
            if (m_sDomainName == "" || m_sEncode == "") { setMessage("2925", "缺少域名相关信息"); }
            setXML("DOMAIN_GET_STATUS", m_sDomainName);
            XmlNode oNodeRoot = m_oXML.SelectSingleNode("/boot/request");
            XmlElement oElement = m_oXML.CreateElement("domainname");
            oElement.InnerText = m_sDomainName;
            oNodeRoot.AppendChild(oElement);
            oElement = m_oXML.CreateElement("encode");
            oElement.InnerText = m_sEncode;
            oNodeRoot.AppendChild(oElement);
            if (!sendServer()) { return false; }
            else
            {
                m_sDomainName = getContent("/boot/result/domainname");
                m_sDomainComplex = getContent("/boot/result/domaincomplex");
                m_sEncode = getContent("/boot/result/encode");
                m_sCipher = getContent("/boot/result/cipher");
                m_sCreationDate = getContent("/boot/result/creationdate");
                m_sExpirationDate = getContent("/boot/result/expirationdate");
                // Goes through setNameServer, so exact duplicates are skipped, entries set before
                // the call stay, and each reply value passes checkDomain.
                XmlNodeList oItems = m_oServerXML.SelectNodes("//boot/result/nameserver/item");
                foreach (XmlNode node in oItems)
                {
                    setNameServer(node.InnerText);
                }
                oItems = m_oServerXML.SelectNodes("//boot/result/host/item");
                foreach (XmlNode node in oItems)
                {
                    // Each host item takes its ip from the "ip" attribute and its name from the
                    // element text. A non-empty ip that fails checkIP records 2908.
                    setHost(getAttributes(node, "ip"), node.InnerText);
                }
                oItems = m_oServerXML.SelectNodes("//boot/result/status/item");
                foreach (XmlNode node in oItems)
                {
                    // Each status item takes its tag from the "tag" attribute and its value from
                    // the element text. Pairs already present are skipped.
                    setStatus(getAttributes(node, "tag"), node.InnerText);
                }
                return true;
            }
        }
        #endregion
        #region [ 6、设置域名状态 ]
        /// <summary>
        /// Sends every stored status and merges the statuses from the reply back into m_aStatus.
        /// </summary>
        public Boolean domainSetStatus()
        {
            // An empty status list only records 2926. An empty status element would still be sent.
            if (m_sDomainName == "" || m_sEncode == "" || m_aStatus.Count == 0) { setMessage("2926", "缺少域名相关信息"); }
            setXML("DOMAIN_SET_STATUS", m_sDomainName);
            XmlNode oNodeRoot = m_oXML.SelectSingleNode("/boot/request");
            XmlElement oElement = m_oXML.CreateElement("domainname");
            oElement.InnerText = m_sDomainName;
            oNodeRoot.AppendChild(oElement);
            oElement = m_oXML.CreateElement("encode");
            oElement.InnerText = m_sEncode;
            oNodeRoot.AppendChild(oElement);
            oElement = m_oXML.CreateElement("status");
            // Each entry becomes an item element whose text is "value" and whose "tag" attribute
            // is "tag".
            foreach (Hashtable hashStatus in m_aStatus)
            {
                XmlElement oItem = m_oXML.CreateElement("item");
                oItem.InnerText = hashStatus["value"].ToString();
                oItem.SetAttribute("tag", hashStatus["tag"].ToString());
                oElement.AppendChild(oItem);
            }
            oNodeRoot.AppendChild(oElement);
            if (!sendServer()) { return false; }
            else
            {
                m_sDomainName = getContent("/boot/result/domainname");
                m_sEncode = getContent("/boot/result/encode");
                // Reply items are added through the dedupe setter, so statuses that were sent and
                // statuses that were returned sit together in one list.
                XmlNodeList oItems = m_oServerXML.SelectNodes("//boot/result/status/item");
                foreach (XmlNode node in oItems)
                {
                    setStatus(getAttributes(node, "tag"), node.InnerText);
                }
                return true;
            }
        }
        #endregion
        #region [ 7、得到域名联系人 ]
        /// <summary>
        /// Fetches the domain's contacts and appends each one to m_aDomainContact as a new
        /// DTODomain under its reply tag.
        /// </summary>
        public Boolean domainGetContact()
        {
            if (m_sDomainName == "" || m_sEncode == "") { setMessage("2927", "缺少域名相关信息"); }
            setXML("DOMAIN_GET_CONTACT", m_sDomainName);
            XmlNode oNodeRoot = m_oXML.SelectSingleNode("/boot/request");
            XmlElement oElement = m_oXML.CreateElement("domainname");
            oElement.InnerText = m_sDomainName;
            oNodeRoot.AppendChild(oElement);
            oElement = m_oXML.CreateElement("encode");
            oElement.InnerText = m_sEncode;
            oNodeRoot.AppendChild(oElement);
            if (!sendServer()) { return false; }
            else
            {
                // Every listed child element must be present in each contact node.
                // SelectSingleNode returns null for a missing one, and reading InnerText from null
                // throws NullReferenceException. All values are trimmed before being stored.
                XmlNodeList oC = m_oServerXML.SelectNodes("/boot/result/contact");
                foreach (XmlNode node in oC)
                {
                    DTODomain oContact = new DTODomain();
                    String sTag = getAttributes(node, "tag");
                    oContact.setOrganizationZH(node.SelectSingleNode("organizationzh").InnerText.Trim());
                    oContact.setOrganizationEN(node.SelectSingleNode("organizationen").InnerText.Trim());
                    oContact.setStreetZH(node.SelectSingleNode("streetzh").InnerText.Trim());
                    oContact.setStreetEN(node.SelectSingleNode("streeten").InnerText.Trim());
                    oContact.setCityZH(node.SelectSingleNode("cityzh").InnerText.Trim());
                    oContact.setCityEN(node.SelectSingleNode("cityen").InnerText.Trim());
                    oContact.setProvince(node.SelectSingleNode("province").InnerText.Trim());
                    oContact.setCountry(node.SelectSingleNode("country").InnerText.Trim());
                    oContact.setPostcode(node.SelectSingleNode("postcode").InnerText.Trim());
                    oContact.setNameZH(node.SelectSingleNode("namezh").InnerText.Trim());
                    oContact.setNameEN(node.SelectSingleNode("nameen").InnerText.Trim());
                    oContact.setPhoneRegionCode(node.SelectSingleNode("phoneregioncode").InnerText.Trim());
                    oContact.setPhoneAreaCode(node.SelectSingleNode("phoneareacode").InnerText.Trim());
                    oContact.setPhoneNumber(node.SelectSingleNode("phonenumber").InnerText.Trim());
                    oContact.setPhoneExt(node.SelectSingleNode("phoneext").InnerText.Trim());
                    oContact.setFaxRegionCode(node.SelectSingleNode("faxregioncode").InnerText.Trim());
                    oContact.setFaxAreaCode(node.SelectSingleNode("faxareacode").InnerText.Trim());
                    oContact.setFaxNumber(node.SelectSingleNode("faxnumber").InnerText.Trim());
                    oContact.setFaxExt(node.SelectSingleNode("faxext").InnerText.Trim());
                    oContact.setEmail(node.SelectSingleNode("email").InnerText.Trim());
                    oContact.setManager(node.SelectSingleNode("manager").InnerText.Trim());
                    oContact.setTrade(node.SelectSingleNode("trade").InnerText.Trim());
                    oContact.setAdditional(node.SelectSingleNode("additional").InnerText.Trim());
                    // Appends without replacing, so calling this twice doubles the entries. A
                    // reply tag outside ORG, ADM, BILL and TECH records 2910 but is still stored.
                    setDomainContact(oContact, sTag);
                }
                return true;
            }
        }
        #endregion
        #region [ 8、设置域名联系人 ]
        /// <summary>
        /// Sends the full stored contact list for the domain. No reply values are read back.
        /// </summary>
        public Boolean domainSetContact()
        {
            if (m_sDomainName == "" || m_sEncode == "") { setMessage("2928", "缺少域名相关信息"); }
            String sEmail = "";
            int iCount = 0;
            // Emails of all ADM entries are concatenated in list order, so "E1" then "E2" give
            // "E1E2". ORG entries are only counted.
            foreach (Hashtable hashContact in m_aDomainContact)
            {
                if (hashContact["tag"].ToString() == "ADM")
                {
                    DTODomain oAdm = hashContact["contact"] as DTODomain;
                    sEmail += oAdm.getEmail();
                    iCount++;
                }
                if (hashContact["tag"].ToString() == "ORG") { iCount++; }
            }
            // Like domainNew, any two ORG or ADM entries satisfy the count. The code and message
            // are the same as domainNew's.
            if (iCount < 2) { setMessage("2922", "缺少域名联系人信息"); }
            // setXML receives name plus the collected emails, for example "N" plus "E1E2".
            setXML("DOMAIN_SET_CONTACT", m_sDomainName + sEmail);
            XmlNode oNodeRoot = m_oXML.SelectSingleNode("/boot/request");
            XmlElement oElement = m_oXML.CreateElement("domainname");
            oElement.InnerText = m_sDomainName;
            oNodeRoot.AppendChild(oElement);
            oElement = m_oXML.CreateElement("encode");
            oElement.InnerText = m_sEncode;
            oNodeRoot.AppendChild(oElement);
            XmlElement oContact;
            foreach (Hashtable hashContact in m_aDomainContact)
            {
                oElement = m_oXML.CreateElement("contact");
                oElement.SetAttribute("tag", hashContact["tag"].ToString());
                DTODomain oC = hashContact["contact"] as DTODomain;
                oContact = m_oXML.CreateElement("organizationzh");
                oContact.InnerText = oC.getOrganizationZH();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("organizationen");
                oContact.InnerText = oC.getOrganizationEN();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("streetzh");
                oContact.InnerText = oC.getStreetZH();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("streeten");
                oContact.InnerText = oC.getStreetEN();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("cityzh");
                oContact.InnerText = oC.getCityZH();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("cityen");
                oContact.InnerText = oC.getCityEN();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("province");
                oContact.InnerText = oC.getProvince();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("country");
                oContact.InnerText = oC.getCountry();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("postcode");
                oContact.InnerText = oC.getPostcode();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("namezh");
                oContact.InnerText = oC.getNameZH();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("nameen");
                oContact.InnerText = oC.getNameEN();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("phoneregioncode");
                oContact.InnerText = oC.getPhoneRegionCode();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("phoneareacode");
                oContact.InnerText = oC.getPhoneAreaCode();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("phonenumber");
                oContact.InnerText = oC.getPhoneNumber();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("phoneext");
                oContact.InnerText = oC.getPhoneExt();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("faxregioncode");
                oContact.InnerText = oC.getFaxRegionCode();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("faxareacode");
                oContact.InnerText = oC.getFaxAreaCode();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("faxnumber");
                oContact.InnerText = oC.getFaxNumber();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("faxext");
                oContact.InnerText = oC.getFaxExt();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("email");
                oContact.InnerText = oC.getEmail();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("manager");
                oContact.InnerText = oC.getManager();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("trade");
                oContact.InnerText = oC.getTrade();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("additional");
                oContact.InnerText = oC.getAdditional();
                oElement.AppendChild(oContact);
                oNodeRoot.AppendChild(oElement);
            }
            if (!sendServer()) { return false; }
            else { return true; }
        }
        #endregion
        #region [ 9、域名DNS解析更新 ]
        /// <summary>
        /// Sends the whole name-server list. The reply items are then merged back through the
        /// dedupe setter.
        /// </summary>
        public Boolean domainDnsUpdate()
        {
            // An empty list only records 2929 and an empty nameserver element is sent.
            if (m_sDomainName == "" || m_sEncode == "" || m_aNameServer.Count == 0) { setMessage("2929", "缺少域名相关信息"); }
            setXML("DOMAIN_DNS_UPDATE", m_sDomainName);
            XmlNode oNodeRoot = m_oXML.SelectSingleNode("/boot/request");
            XmlElement oElement = m_oXML.CreateElement("domainname");
            oElement.InnerText = m_sDomainName;
            oNodeRoot.AppendChild(oElement);
            oElement = m_oXML.CreateElement("encode");
            oElement.InnerText = m_sEncode;
            oNodeRoot.AppendChild(oElement);
            XmlElement oItem;
            oElement = m_oXML.CreateElement("nameserver");
            foreach (String s in m_aNameServer)
            {
                oItem = m_oXML.CreateElement("item");
                oItem.InnerText = s;
                oElement.AppendChild(oItem);
            }
            oNodeRoot.AppendChild(oElement);
            if (!sendServer()) { return false; }
            else
            {
                m_sDomainName = getContent("/boot/result/domainname");
                m_sEncode = getContent("/boot/result/encode");
                XmlNodeList oItems = m_oServerXML.SelectNodes("//boot/result/nameserver/item");
                foreach (XmlNode node in oItems)
                {
                    setNameServer(node.InnerText);
                    setNameServer(node.InnerText);
                }
                return true;
            }
        }
        #endregion
        #region [ 10、域名DNS解析服务器设置 ]
        /// <summary>
        /// Declares a name server to a registrar. Unlike the other actions, it sends neither
        /// domainname nor encode, and it returns false straight away when data is missing.
        /// </summary>
        public Boolean domainDnsDeclare()
        {
            if (m_aNameServer.Count == 0 || m_sRegistrar == "") { setMessage("2930", "缺少域名相关信息"); return false; }
            // Only the first name server is declared. Any others in the list are ignored by this
            // request.
            setXML("DOMAIN_DNS_DECLARE", m_aNameServer[0].ToString());
            XmlNode oNodeRoot = m_oXML.SelectSingleNode("/boot/request");
            XmlElement oElement = m_oXML.CreateElement("registrar");
            oElement.InnerText = m_sRegistrar;
            oNodeRoot.AppendChild(oElement);
            oElement = m_oXML.CreateElement("nameserver");
            oElement.InnerText = m_aNameServer[0].ToString();
            oNodeRoot.AppendChild(oElement);
            if (!sendServer()) { return false; }
            else
            {
                // Reply values go through the setters, so their checks and messages apply. A name
                // server that is new is appended after the existing ones, and index 0 is
                // unchanged.
                setRegistrar(getContent("/boot/result/registrar"));
                setNameServer(getContent("/boot/result/nameserver"));
                return true;
            }
        }
        #endregion
        #region [ 11、新增域名host ]
        /// <summary>
        /// Adds one host, taken from entry 0 of m_aHost. Entry 0 must be a Hashtable with "name"
        /// and "ip".
        /// </summary>
        public Boolean domainHostNew()
        {
            if (m_sDomainName == "" || m_sEncode == "" || m_aHost.Count == 0) { setMessage("2931", "缺少域名相关信息"); }
            setXML("DOMAIN_HOST_NEW", m_sDomainName);
            XmlNode oNodeRoot = m_oXML.SelectSingleNode("/boot/request");
            XmlElement oElement = m_oXML.CreateElement("domainname");
            oElement.InnerText = m_sDomainName;
            oNodeRoot.AppendChild(oElement);
            oElement = m_oXML.CreateElement("encode");
            oElement.InnerText = m_sEncode;
            oNodeRoot.AppendChild(oElement);
            XmlElement oItem;
            oElement = m_oXML.CreateElement("host");
            // Only the first entry is sent. The count check does not return, so an empty list
            // reaches this index and throws ArgumentOutOfRangeException after recording 2931.
            Hashtable h = m_aHost[0] as Hashtable;
            oItem = m_oXML.CreateElement("name");
            oItem.InnerText = h["name"].ToString();
            oElement.AppendChild(oItem);
            oItem = m_oXML.CreateElement("ip");
            oItem.InnerText = h["ip"].ToString();
            oElement.AppendChild(oItem);
            oNodeRoot.AppendChild(oElement);
            if (!sendServer()) { return false; }
            else
            {
                m_sDomainName = getContent("/boot/result/domainname");
                m_sEncode = getContent("/boot/result/encode");
                // The reply host goes through the deduping setHost. If it matches entry 0 exactly,
                // no new entry is added.
                setHost(getContent("/boot/result/host/ip"), getContent("/boot/result/host/name"));
                return true;
            }
        }
        #endregion
        #region [ 12、删除域名host ]
        /// <summary>
        /// Asks the server to drop the host named in entry 0 of m_aHost.
        /// </summary>
        public Boolean domainHostRemove()
        {
            if (m_sDomainName == "" || m_sEncode == "" || m_aHost.Count == 0) { setMessage("2932", "缺少域名相关信息"); }
            setXML("DOMAIN_HOST_REMOVE", m_sDomainName);
            XmlNode oNodeRoot = m_oXML.SelectSingleNode("/boot/request");
            XmlElement oElement = m_oXML.CreateElement("domainname");
            oElement.InnerText = m_sDomainName;
            oNodeRoot.AppendChild(oElement);
            oElement = m_oXML.CreateElement("encode");
            oElement.InnerText = m_sEncode;
            oNodeRoot.AppendChild(oElement);
            oElement = m_oXML.CreateElement("host");
            Hashtable h = m_aHost[0] as Hashtable;
            // Unlike new and update, the host name is the element's text and no ip is sent.
            oElement.InnerText = h["name"].ToString();
            oNodeRoot.AppendChild(oElement);
            if (!sendServer()) { return false; }
            else
            {
                m_sDomainName = getContent("/boot/result/domainname");
                m_sEncode = getContent("/boot/result/encode");

                // Here the reply host is read as an element whose text is the name and whose "ip"
                // attribute is the address. It is added to m_aHost, so the local list keeps the
                // removed host.
                setHost(getAttributes("/boot/result/host", "ip"), getContent("/boot/result/host"));
                return true;
            }
        }
        #endregion
        #region [ 13、更新域名host ]
        /// <summary>
        /// Sends the name and ip of entry 0 in the same shape as domainHostNew and merges the reply
        /// host the same way.
        /// </summary>
        public Boolean domainHostUpdate()
        {
            // An empty list records 2933, and then indexing entry 0 throws
            // ArgumentOutOfRangeException.
            if (m_sDomainName == "" || m_sEncode == "" || m_aHost.Count == 0) { setMessage("2933", "缺少域名相关信息"); }
            setXML("DOMAIN_HOST_UPDATE", m_sDomainName);
            XmlNode oNodeRoot = m_oXML.SelectSingleNode("/boot/request");
            XmlElement oElement = m_oXML.CreateElement("domainname");
            oElement.InnerText = m_sDomainName;
            oNodeRoot.AppendChild(oElement);
            oElement = m_oXML.CreateElement("encode");
            oElement.InnerText = m_sEncode;
            oNodeRoot.AppendChild(oElement);
            XmlElement oItem;
            oElement = m_oXML.CreateElement("host");
            Hashtable h = m_aHost[0] as Hashtable;
            oItem = m_oXML.CreateElement("name");
            oItem.InnerText = h["name"].ToString();
            oElement.AppendChild(oItem);
            oItem = m_oXML.CreateElement("ip");
            oItem.InnerText = h["ip"].ToString();
            oElement.AppendChild(oItem);
            oNodeRoot.AppendChild(oElement);
            if (!sendServer()) { return false; }
            else
            {
                m_sDomainName = getContent("/boot/result/domainname");
                m_sEncode = getContent("/boot/result/encode");
                setHost(getContent("/boot/result/host/ip"), getContent("/boot/result/host/name"));
                return true;
            }
        }
        #endregion
        #region [ 14、域名转移可行性查询 ]
        /// <summary>
        /// Checks whether the domain can be transferred. On success it loads registrar, name
        /// servers and a registrar contact from the reply.
        /// </summary>
        public Boolean domainTransferCheck()
        {
            if (m_sDomainName == "" || m_sEncode == "") { setMessage("2934", "缺少域名相关信息"); }
            setXML("DOMAIN_TRANSFER_CHECK", m_sDomainName);
            XmlNode oNodeRoot = m_oXML.SelectSingleNode("/boot/request");
            XmlElement oElement = m_oXML.CreateElement("domainname");
            oElement.InnerText = m_sDomainName;
            oNodeRoot.AppendChild(oElement);
            oElement = m_oXML.CreateElement("encode");
            oElement.InnerText = m_sEncode;
            oNodeRoot.AppendChild(oElement);
            if (!sendServer()) { return false; }
            else
            {
                // Compared without Trim, unlike domainCheck, so surrounding whitespace makes the
                // check fail with 2901.
                if (getContent("/boot/result/status") == "available")
                {
                    String sRegistrar = getContent("/boot/result/registrar");
                    m_sDomainName = getContent("/boot/result/domainname");
                    m_sEncode = getContent("/boot/result/encode");
                    // Assigned directly, not through setRegistrar, so no registrar-value check or
                    // message applies.
                    m_sRegistrar = sRegistrar;
                    XmlNodeList oItems = m_oServerXML.SelectNodes("//boot/result/nameserver/item");
                    foreach (XmlNode node in oItems)
                    {
                        setNameServer(node.InnerText);
                    }
                    // Builds an ADM contact from the reply. A registrar of "CNNIC" goes into
                    // OrganizationZH and any other into OrganizationEN, plus the reply email. It
                    // is appended, so repeated calls add further ADM entries, and these count
                    // toward domainTransferSubmit's check.
                    DTODomain oC = new DTODomain();
                    if (sRegistrar == "CNNIC") { oC.setOrganizationZH(sRegistrar); }
                    else { oC.setOrganizationEN(sRegistrar); }
                    oC.setEmail(getContent("/boot/result/email"));
                    setDomainContact(oC, "ADM");
                    return true;
                }
                else { setMessage("2901", "域名不可以转移"); return false; }
            }
        }
        #endregion
        #region [ 15、域名转移 ]
        /// <summary>
        /// Submits the transfer with cipher, period, name servers, every stored contact and sUrl.
        /// No reply values are read back.
        /// </summary>
        public Boolean domainTransferSubmit(String sUrl)
        {
            // A missing cipher or other field only records 2935 and the request is still sent.
            if (m_sDomainName == "" || m_sEncode == "" || m_sCipher == "") { setMessage("2935", "缺少域名相关信息"); }
            // Counts ORG and ADM entries together, so two ADM entries alone reach the required 2.
            int iCount = 0;
            foreach (Hashtable hashContact in m_aDomainContact)
            {
                if (hashContact["tag"].ToString() == "ORG") { iCount++; }
                if (hashContact["tag"].ToString() == "ADM") { iCount++; }
            }
            if (iCount < 2) { setMessage("2935", "缺少域名联系人信息"); }
            // setXML receives the domain name followed directly by sUrl.
            setXML("DOMAIN_TRANSFER_SUBMIT", m_sDomainName + sUrl);
            XmlNode oNodeRoot = m_oXML.SelectSingleNode("/boot/request");
            XmlElement oElement = m_oXML.CreateElement("domainname");
            oElement.InnerText = m_sDomainName;
            oNodeRoot.AppendChild(oElement);
            oElement = m_oXML.CreateElement("url");
            oElement.InnerText = sUrl;
            oNodeRoot.AppendChild(oElement);
            oElement = m_oXML.CreateElement("encode");
            oElement.InnerText = m_sEncode;
            oNodeRoot.AppendChild(oElement);
            oElement = m_oXML.CreateElement("cipher");
            oElement.InnerText = m_sCipher;
            oNodeRoot.AppendChild(oElement);
            // The period is sent even when it is unset, in which case its text is "0".
            oElement = m_oXML.CreateElement("period");
            oElement.InnerText = m_iPeriod.ToString();
            oNodeRoot.AppendChild(oElement);
            XmlElement oItem;
            oElement = m_oXML.CreateElement("nameserver");
            foreach (String s in m_aNameServer)
            {
                oItem = m_oXML.CreateElement("item");
                oItem.InnerText = s;
                oElement.AppendChild(oItem);
            }
            oNodeRoot.AppendChild(oElement);
            XmlElement oContact;
            foreach (Hashtable hashContact in m_aDomainContact)
            {
                oElement = m_oXML.CreateElement("contact");
                oElement.SetAttribute("tag", hashContact["tag"].ToString());
                DTODomain oC = hashContact["contact"] as DTODomain;
                oContact = m_oXML.CreateElement("organizationzh");
                oContact.InnerText = oC.getOrganizationZH();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("organizationen");
                oContact.InnerText = oC.getOrganizationEN();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("streetzh");
                oContact.InnerText = oC.getStreetZH();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("streeten");
                oContact.InnerText = oC.getStreetEN();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("cityzh");
                oContact.InnerText = oC.getCityZH();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("cityen");
                oContact.InnerText = oC.getCityEN();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("province");
                oContact.InnerText = oC.getProvince();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("country");
                oContact.InnerText = oC.getCountry();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("postcode");
                oContact.InnerText = oC.getPostcode();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("namezh");
                oContact.InnerText = oC.getNameZH();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("nameen");
                oContact.InnerText = oC.getNameEN();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("phoneregioncode");
                oContact.InnerText = oC.getPhoneRegionCode();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("phoneareacode");
                oContact.InnerText = oC.getPhoneAreaCode();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("phonenumber");
                oContact.InnerText = oC.getPhoneNumber();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("phoneext");
                oContact.InnerText = oC.getPhoneExt();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("faxregioncode");
                oContact.InnerText = oC.getFaxRegionCode();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("faxareacode");
                oContact.InnerText = oC.getFaxAreaCode();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("faxnumber");
                oContact.InnerText = oC.getFaxNumber();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("faxext");
                oContact.InnerText = oC.getFaxExt();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("email");
                oContact.InnerText = oC.getEmail();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("manager");
                oContact.InnerText = oC.getManager();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("trade");
                oContact.InnerText = oC.getTrade();
                oElement.AppendChild(oContact);
                oContact = m_oXML.CreateElement("additional");
                oContact.InnerText = oC.getAdditional();
                oElement.AppendChild(oContact);
                oNodeRoot.AppendChild(oElement);
            }
            if (!sendServer()) { return false; }
            else { return true; }
        }
        #endregion
        #region [ 16、设置域名cipher ]
        /// <summary>
        /// Sends m_sCipher as oldcipher and sNewCipher as newcipher. m_sCipher is not changed after
        /// success, so it keeps the old value until setCipher is called.
        /// </summary>
        public Boolean domainSetCipher(String sNewCipher)
        {
            // Any missing value, including an empty sNewCipher, only records 2936 and the request
            // is still sent.
            if (m_sDomainName == "" || m_sEncode == "" || m_sCipher == "" || sNewCipher == "") { setMessage("2936", "缺少域名相关信息"); }
            setXML("DOMAIN_SET_CIPHER", m_sDomainName);
            XmlNode oNodeRoot = m_oXML.SelectSingleNode("/boot/request");
            XmlElement oElement = m_oXML.CreateElement("domainname");
            oElement.InnerText = m_sDomainName;
            oNodeRoot.AppendChild(oElement);
            oElement = m_oXML.CreateElement("encode");
            oElement.InnerText = m_sEncode;
            oNodeRoot.AppendChild(oElement);
            oElement = m_oXML.CreateElement("oldcipher");
            oElement.InnerText = m_sCipher;
            oNodeRoot.AppendChild(oElement);
            oElement = m_oXML.CreateElement("newcipher");
            oElement.InnerText = sNewCipher;
            oNodeRoot.AppendChild(oElement);
            if (!sendServer()) { return false; }
            else { return true; }
        }
        #endregion
        #endregion
    }
}
