/*
 * Wraps a remote domain service in a stateful object: callers fill the private fields through the
 * set methods, then call one of the mydns operations. Each operation builds a request document
 * with setXML, appends child elements under /boot/request, sends it with sendServer and, on
 * success, copies values from /boot/result back into the same fields. The fields are therefore
 * both input and output, so after an operation the getters return what the server answered rather
 * than what was set. The check, new and cipher calls act on the whole domain; the sub, mail and
 * URL calls add, change, remove or list records beneath it. Validation only calls setMessage; the
 * operations return false only from a failed sendServer.
 */
using System;
using System.Xml;
using System.Web;
using System.Collections;

namespace DevKit.Core
{
    /**
    * 说  明： 信息服务->工具类->域名解析
    */
    public class APIMydns : InitFactory
    {
        /// <summary>
        /// Domain every operation acts on; every request sends it and every successful operation
        /// overwrites it with /boot/result/domainname, so it can differ from what setDomainName
        /// stored.
        /// </summary>
        private String m_sDomainName;                                //域名称
        /// <summary>
        /// Sent by mydnsSetCipher and replaced from the result by mydnsNew, mydnsGetCipher and
        /// mydnsSetCipher; every other operation leaves it as it was.
        /// </summary>
        private String m_sCipher;                                   //域名授权码
        /// <summary>
        /// Subdomain for the sub, mail and URL calls; the mail calls read it but never write it
        /// back, while the sub add, remove and set calls and the URL calls replace it with
        /// /boot/result/domainsub.
        /// </summary>
        private String m_sDomainSub;                                  //子域名称.
        /// <summary>
        /// Holds the upper-cased type from setPointType; the mail and URL calls send MX or URL
        /// instead of it, yet still overwrite it with the server's pointtype on success.
        /// </summary>
        private String m_sPointType;                                  //指向类型.
        /// <summary>
        /// Record target sent as pointdata; getPointData returns it untrimmed, unlike the domain,
        /// subdomain, cipher and priority getters.
        /// </summary>
        private String m_sPointData;                                  //指向的数据.
        /// <summary>
        /// Sent as domainaux by the three mail calls, which read it through getMailAux, so it must
        /// be set even before mydnsMailRemove.
        /// </summary>
        private String m_sMailAux;                                    //邮件子域名优先级
        /// <summary>
        /// Rows built by mydnsSubList; it starts as an empty list, so a failed first listing
        /// returns zero rows.
        /// </summary>
        private ArrayList m_aDomainSub = new ArrayList();  //域名列表




        /// <summary>
        /// 设置域名
        /// </summary>
        public Boolean setDomainName(String sDomainName)
        {
            // The check uses bounds 1 and 67; when it fails the value is still stored and true
            // returned once setMessage comes back, so the rejection shows only through the
            // message, not the return value.
            if (!Function.checkLength(sDomainName, 1, 67)) setMessage("7901", "域名长度不符合要求");
            m_sDomainName = sDomainName;
            return true;
        }

        /// <summary>
        /// 获取域名
        /// </summary>
        public String getDomainName()
        {
            // Trims on read, so the stored value keeps any spaces; the field is null until
            // setDomainName runs, and Trim on null throws NullReferenceException.
            return m_sDomainName.Trim();
        }

        /// <summary>
        /// 设置授权码
        /// </summary>
        public Boolean setCipher(String sCipher)
        {
            // No validation here; mydnsSetCipher tests only for the empty string.
            m_sCipher = sCipher;
            return true;
        }

        /// <summary>
        /// 获取授权码
        /// </summary>
        public String getCipher()
        {
            // Same null rule as getDomainName: reading before setCipher or a cipher-returning call
            // throws.
            return m_sCipher.Trim();
        }


        /// <summary>
        /// 设置子域名
        /// </summary>
        public Boolean setDomainSub(String sDomainSub)
        {
            // Same 1 to 67 bounds and same store-anyway behaviour as setDomainName, reported under
            // 7908.
            if (!Function.checkLength(sDomainSub, 1, 67)) setMessage("7908", "子域名长度不符合要求");
            m_sDomainSub = sDomainSub;
            return true;
        }


        /// <summary>
        /// 获取子域名
        /// </summary>
        public String getDomainSub()
        {
            // The mail and URL calls read the subdomain through this getter, so they throw on a
            // null subdomain before any request is built.
            return m_sDomainSub.Trim();
        }

        /// <summary>
        /// 设置域名指向类型
        /// </summary>	
        public Boolean setPointType(String sPointType)
        {
            // Normalises before checking, e.g. " cname " becomes "CNAME" and passes, while "url"
            // becomes "URL" and fails the check below.
            String sType = sPointType.Trim().ToUpper();

            // Only A, MX and CNAME pass; anything else is still stored in its trimmed upper-case
            // form after the message.
            if (sType != "A" && sType != "MX" && sType != "CNAME") setMessage("7907", "指向类型不符合");
            m_sPointType = sType;
            return true;
        }

        /// <summary>
        /// 获取域名指向类型
        /// </summary>
        public String getPointType()
        {
            // Returned as stored, without Trim; it is null until set, and after an operation it
            // holds the server's pointtype text.
            return m_sPointType;
        }

        /// <summary>
        /// 设置域名指向的数据
        /// </summary>
        public Boolean setPointData(String sPointData)
        {
            // ToString on a string gives the same text, so this is an empty-string test:
            // whitespace such as " " passes, and a null argument throws here before the field is
            // touched.
            if (sPointData.ToString() == "") setMessage("7910", "Data不能为空");
            m_sPointData = sPointData;
            return true;
        }

        /// <summary>
        /// 获取域名指向的数据
        /// </summary>
        public String getPointData()
        {
            // Not trimmed, so leading or trailing spaces reach the pointdata element as given.
            return m_sPointData;
        }

        /// <summary>
        /// 设置邮件子域名优先级
        /// </summary>
        public Boolean setMailAux(String sMailAux)
        {
            // Shares code 7910 with setPointData, so only the message text tells the two apart.
            if (sMailAux.ToString() == "") setMessage("7910", "sMailAux不能为空");
            m_sMailAux = sMailAux;
            return true;
        }

        /// <summary>
        /// 获取邮件子域名优先级
        /// </summary>
        public String getMailAux()
        {
            // Trimmed like the domain; throws if neither setMailAux nor a mail call has filled the
            // field.
            return m_sMailAux.Trim();
        }

        /// <summary>
        /// 域名可用性查询
        /// </summary>
        /// <returns> true/false   true表示成功 设置m_sDomainName false表示失败</returns>
        public Boolean mydnsCheck()
        {
            // Only an exact empty string raises 7902; a null field passes this test, and the
            // request is built in either case.
            if (m_sDomainName == "") setMessage("7902", "缺少域名相关信息");
            //初始化XML
            setXML("MYDNS_CHECK", m_sDomainName);
            //	boot/request
            XmlNode msgNode = m_oXML.SelectSingleNode("/boot/request");
            //	boot/request/domainname
            XmlElement xmlElement = m_oXML.CreateElement("domainname");
            // Copies the field before sending, so the request carries the caller's value and the
            // field is replaced only after a reply.
            xmlElement.InnerText = m_sDomainName;
            // Appends to the /boot/request node selected above, so this relies on setXML having
            // created that path in m_oXML; if the node is absent, msgNode is null and this line
            // throws.
            msgNode.AppendChild(xmlElement);

            // A failed send returns false at once and leaves every field unchanged.
            if (!sendServer()) return false;

            // Read from the reply before the status test, so the field is overwritten even when
            // the domain turns out to be unavailable.
            m_sDomainName = getContent("/boot/result/domainname");
            // The comparison trims first and is case-sensitive: " available " counts, while
            // "Available" falls through to 7903.
            if (getContent("/boot/result/status").Trim() == "available") return true;
            else
            {
                // This false means the service answered without reporting available, unlike the
                // false from a failed send.
                setMessage("7903", "域名不可以注册");
                return false;
            }
        }

        /// <summary>
        /// 域名注册
        /// </summary>
        /// <returns> true/false   true表示成功 设置m_sDomainName 授权码 false表示失败</returns>
        public Boolean mydnsNew()
        {
            // Same empty-string-only test as mydnsCheck, reported under 7904; the request is built
            // regardless.
            if (m_sDomainName == "") setMessage("7904", "缺少域名相关信息");
            setXML("MYDNS_NEW", m_sDomainName);
            //	boot/request
            XmlNode msgNode = m_oXML.SelectSingleNode("/boot/request");
            //	boot/request/domainname
            XmlElement xmlElement = m_oXML.CreateElement("domainname");
            xmlElement.InnerText = m_sDomainName;
            msgNode.AppendChild(xmlElement);

            if (!sendServer()) return false;
            m_sDomainName = getContent("/boot/result/domainname");
            // On success the cipher returned by the server replaces m_sCipher, so getCipher
            // afterwards gives the new value.
            m_sCipher = getContent("/boot/result/cipher");
            return true;
        }

        /// <summary>
        /// 域名授权码获取
        /// </summary>
        /// <returns> true/false   true表示成功  设置m_sDomainName 授权码 false表示失败</returns>
        public Boolean mydnsGetCipher()
        {
            // Only the domain is sent; the cipher field is not read here, so any earlier value is
            // simply replaced on success.
            if (m_sDomainName == "") setMessage("7905", "缺少域名相关信息");
            setXML("MYDNS_GET_CIPHER", m_sDomainName);
            //	boot/request
            XmlNode msgNode = m_oXML.SelectSingleNode("/boot/request");
            //	boot/request/domainname
            XmlElement xmlElement = m_oXML.CreateElement("domainname");
            xmlElement.InnerText = m_sDomainName;
            msgNode.AppendChild(xmlElement);

            if (!sendServer()) return false;
            m_sDomainName = getContent("/boot/result/domainname");
            m_sCipher = getContent("/boot/result/cipher");
            return true;
        }

        /// <summary>
        /// 域名授权码设置
        /// </summary>
        /// <returns> true/false   true表示成功  设置m_sDomainName 授权码 false表示失败</returns>
        public Boolean mydnsSetCipher()
        {
            // Either empty field raises 7906, but the request is still built with both values.
            if (m_sDomainName == "" || m_sCipher == "") setMessage("7906", "缺少域名相关信息");
            // Joins domain and cipher with no separator, e.g. "example.com" and "abc" give
            // "example.comabc"; the other calls pass similar joins of the fields they send.
            setXML("MYDNS_SET_CIPHER", m_sDomainName + m_sCipher);
            //	boot/request
            XmlNode msgNode = m_oXML.SelectSingleNode("/boot/request");
            //	boot/request/domainname
            XmlElement xmlElement = m_oXML.CreateElement("domainname");
            xmlElement.InnerText = m_sDomainName;
            msgNode.AppendChild(xmlElement);

            //	boot/request/cipher
            xmlElement = m_oXML.CreateElement("cipher");
            xmlElement.InnerText = m_sCipher;
            msgNode.AppendChild(xmlElement);

            if (!sendServer()) return false;
            m_sDomainName = getContent("/boot/result/domainname");
            // The field ends up as the server's returned cipher, which need not match the one
            // sent.
            m_sCipher = getContent("/boot/result/cipher");
            return true;
        }

        /// <summary>
        ///泛域名维护  子域名增加
        /// </summary>
        ///  <returns> true/false   true表示成功  设置子域名信息 false表示失败</returns>
        public Boolean mydnsSubAdd()
        {
            // All four inputs are tested, but only against the empty string; the type has already
            // been normalised by setPointType.
            if (m_sDomainName == "" || m_sDomainSub == "" || m_sPointType == "" || m_sPointData == "")
                setMessage("7911", "缺少域名相关信息");
            setXML("MYDNS_SUB_ADD", m_sDomainName + m_sDomainSub + m_sPointData);

            //	boot/request
            XmlNode msgNode = m_oXML.SelectSingleNode("/boot/request");

            //	boot/request/domainname
            XmlElement xmlElement = m_oXML.CreateElement("domainname");
            xmlElement.InnerText = m_sDomainName;
            msgNode.AppendChild(xmlElement);

            //	boot/request/domainsub
            xmlElement = m_oXML.CreateElement("domainsub");
            xmlElement.InnerText = m_sDomainSub;
            msgNode.AppendChild(xmlElement);

            //	boot/request/pointtype
            xmlElement = m_oXML.CreateElement("pointtype");
            // Sends m_sPointType as stored, so the type that reached setPointType is what the
            // server receives.
            xmlElement.InnerText = m_sPointType;
            msgNode.AppendChild(xmlElement);

            //	boot/request/pointdata
            xmlElement = m_oXML.CreateElement("pointdata");
            xmlElement.InnerText = m_sPointData;
            msgNode.AppendChild(xmlElement);


            // On failure the four fields keep the caller's values, so a retry needs no new set
            // calls.
            if (!sendServer()) return false;
            // On success all four fields are replaced together from the result, so the next call
            // reuses the server's values.
            m_sDomainName = getContent("/boot/result/domainname");
            m_sDomainSub = getContent("/boot/result/domainsub");
            m_sPointType = getContent("/boot/result/pointtype");
            m_sPointData = getContent("/boot/result/pointdata");
            return true;
        }

        /// <summary>
        ///泛域名维护  子域名移除
        /// </summary>
        ///  <returns> true/false   true表示成功  设置子域名信息 false表示失败</returns>
        public Boolean mydnsSubRemove()
        {
            // Only domain and subdomain are required, matching the two values joined for setXML,
            // though type and data are still sent below.
            if (m_sDomainName == "" || m_sDomainSub == "")
                setMessage("7912", "缺少域名相关信息");
            setXML("MYDNS_SUB_REMOVE", m_sDomainName + m_sDomainSub);

            //	boot/request
            XmlNode msgNode = m_oXML.SelectSingleNode("/boot/request");

            //	boot/request/domainname
            XmlElement xmlElement = m_oXML.CreateElement("domainname");
            xmlElement.InnerText = m_sDomainName;
            msgNode.AppendChild(xmlElement);

            //	boot/request/domainsub
            xmlElement = m_oXML.CreateElement("domainsub");
            xmlElement.InnerText = m_sDomainSub;
            msgNode.AppendChild(xmlElement);

            //	boot/request/pointtype
            xmlElement = m_oXML.CreateElement("pointtype");
            // Sends whatever type and data remain from the last set call or successful operation.
            xmlElement.InnerText = m_sPointType;
            msgNode.AppendChild(xmlElement);

            //	boot/request/pointdata
            xmlElement = m_oXML.CreateElement("pointdata");
            xmlElement.InnerText = m_sPointData;
            msgNode.AppendChild(xmlElement);


            // On success the fields are rewritten exactly as in mydnsSubAdd.
            if (!sendServer()) return false;
            m_sDomainName = getContent("/boot/result/domainname");
            m_sDomainSub = getContent("/boot/result/domainsub");
            m_sPointType = getContent("/boot/result/pointtype");
            m_sPointData = getContent("/boot/result/pointdata");
            return true;
        }

        /// <summary>
        ///泛域名维护  子域名修改
        /// </summary>
        ///  <returns> true/false   true表示成功  设置子域名信息 false表示失败</returns>
        public Boolean mydnsSubSet()
        {
            // Same tests as mydnsSubAdd, reported as 7913, a code mydnsSubList also uses.
            if (m_sDomainName == "" || m_sDomainSub == "" || m_sPointType == "" || m_sPointData == "")
                setMessage("7913", "缺少域名相关信息");
            // Same join as the add call; only the operation name given to setXML differs.
            setXML("MYDNS_SUB_SET", m_sDomainName + m_sDomainSub + m_sPointData);

            //	boot/request
            XmlNode msgNode = m_oXML.SelectSingleNode("/boot/request");

            //	boot/request/domainname
            XmlElement xmlElement = m_oXML.CreateElement("domainname");
            xmlElement.InnerText = m_sDomainName;
            msgNode.AppendChild(xmlElement);

            //	boot/request/domainsub
            xmlElement = m_oXML.CreateElement("domainsub");
            xmlElement.InnerText = m_sDomainSub;
            msgNode.AppendChild(xmlElement);

            //	boot/request/pointtype
            xmlElement = m_oXML.CreateElement("pointtype");
            xmlElement.InnerText = m_sPointType;
            msgNode.AppendChild(xmlElement);

            //	boot/request/pointdata
            xmlElement = m_oXML.CreateElement("pointdata");
            xmlElement.InnerText = m_sPointData;
            msgNode.AppendChild(xmlElement);

            if (!sendServer()) return false;
            m_sDomainName = getContent("/boot/result/domainname");
            m_sDomainSub = getContent("/boot/result/domainsub");
            m_sPointType = getContent("/boot/result/pointtype");
            m_sPointData = getContent("/boot/result/pointdata");
            return true;
        }

        /// <summary>
        ///泛域名维护  子域名查询
        /// </summary>
        ///  <returns> 子域名信息列表</returns>
        public ArrayList mydnsSubList()
        {
            // Uses 7913 like mydnsSubSet, so the code alone does not show which call raised it.
            if (m_sDomainName == "")
                setMessage("7913", "缺少域名相关信息");
            setXML("MYDNS_SUB_LIST", m_sDomainName);

            //	boot/request
            XmlNode msgNode = m_oXML.SelectSingleNode("/boot/request");

            //	boot/request/domainname
            XmlElement xmlElement = m_oXML.CreateElement("domainname");
            xmlElement.InnerText = m_sDomainName;
            msgNode.AppendChild(xmlElement);
            // On failure returns the list from the last successful listing, or the initial empty
            // one, which is the same object the field holds.
            if (!sendServer()) return m_aDomainSub;

            // Each successful query starts a new list, so earlier rows are not repeated.
            m_aDomainSub = new ArrayList();
            // The domain comes through getContent, but the rows below come straight from
            // m_oServerXML with SelectNodes, which returns every matching item rather than one
            // value.
            m_sDomainName = getContent("/boot/result/domainname");
            // Mail rows come first, then plain subdomain rows, then URL rows, so the list is
            // grouped by kind; a missing group yields an empty node list and adds nothing.
            XmlNodeList xmlItems = m_oServerXML.SelectNodes("//boot/result/domainmail/item");
            Hashtable ht;

            foreach (XmlNode xmldomainNode in xmlItems)
            {
                ht = new Hashtable();
                // Each row is a new Hashtable with the same four keys, so Add never sees a
                // duplicate key; name is the element text and the other three values come from
                // attributes through getAttributes.
                ht.Add("data", getAttributes(xmldomainNode, "data"));
                ht.Add("name", xmldomainNode.InnerText);
                ht.Add("type", getAttributes(xmldomainNode, "type"));
                ht.Add("aux", getAttributes(xmldomainNode, "aux"));
                m_aDomainSub.Add(ht);
            }

            xmlItems = m_oServerXML.SelectNodes("//boot/result/domainsub/item");
            foreach (XmlNode xmldomainNode in xmlItems)
            {
                ht = new Hashtable();
                ht.Add("data", getAttributes(xmldomainNode, "data"));
                ht.Add("name", xmldomainNode.InnerText);
                ht.Add("type", getAttributes(xmldomainNode, "type"));
                // Subdomain rows store the integer 0 for aux instead of an attribute value, so
                // code reading aux must handle both kinds of value.
                ht.Add("aux", 0);
                m_aDomainSub.Add(ht);
            }

            xmlItems = m_oServerXML.SelectNodes("//boot/result/domainurl/item");
            foreach (XmlNode xmldomainNode in xmlItems)
            {
                ht = new Hashtable();
                ht.Add("data", getAttributes(xmldomainNode, "data"));
                ht.Add("name", xmldomainNode.InnerText);
                ht.Add("type", getAttributes(xmldomainNode, "type"));
                ht.Add("aux", getAttributes(xmldomainNode, "aux"));
                m_aDomainSub.Add(ht);
            }
            // Returns the field itself; a later successful call assigns a new list, so a list a
            // caller already holds is not changed by it.
            return m_aDomainSub;
        }

        /// <summary>
        /// 邮件指向操作增加
        /// </summary>
        ///  <returns> true/false   true表示成功  false 表示失败</returns>
        public Boolean mydnsMailAdd()
        {
            // Reads through the getters, so domain, subdomain, data and mail priority must all be
            // set; a null domain, subdomain or priority throws here before any request, and no
            // empty test is made.
            String sDomainName = getDomainName();
            String sDomainSub = getDomainSub();
            // Fixed to MX whatever m_sPointType holds.
            String sPointType = "MX";
            String sPointData = getPointData();
            String sMailAux = getMailAux();
            //初始化XML
            setXML("MYDNS_SUB_ADD", sDomainName + sDomainSub + sPointData);

            //	boot/request
            XmlNode msgNode = m_oXML.SelectSingleNode("/boot/request");

            //	boot/request/domainname
            XmlElement xmlElement = m_oXML.CreateElement("domainname");
            xmlElement.InnerText = sDomainName;
            msgNode.AppendChild(xmlElement);

            //	boot/request/domainsub
            xmlElement = m_oXML.CreateElement("domainsub");
            xmlElement.InnerText = sDomainSub;
            msgNode.AppendChild(xmlElement);

            //	boot/request/pointtype
            xmlElement = m_oXML.CreateElement("pointtype");
            xmlElement.InnerText = sPointType;
            msgNode.AppendChild(xmlElement);

            //	boot/request/pointdata
            xmlElement = m_oXML.CreateElement("pointdata");
            xmlElement.InnerText = sPointData;
            msgNode.AppendChild(xmlElement);

            //	boot/request/domainaux
            xmlElement = m_oXML.CreateElement("domainaux");
            // The mail calls add domainaux, which the sub calls never send.
            xmlElement.InnerText = sMailAux;
            msgNode.AppendChild(xmlElement);
            if (!sendServer()) return false;
            // On success the subdomain field is not refreshed, unlike in the sub and URL calls;
            // domain, priority, type and data are.
            m_sDomainName = getContent("/boot/result/domainname");
            m_sMailAux = getContent("/boot/result/domainaux");
            m_sPointType = getContent("/boot/result/pointtype");
            m_sPointData = getContent("/boot/result/pointdata");
            return true;
        }



        /// <summary>
        /// 邮件指向操作修改
        /// </summary>
        ///  <returns> true/false   true表示成功  false 表示失败</returns>
        public Boolean mydnsMailSet()
        {
            // Same inputs and the same MX type as mydnsMailAdd; only the operation name given to
            // setXML differs.
            String sDomainName = getDomainName();
            String sDomainSub = getDomainSub();
            String sPointType = "MX";
            String sPointData = getPointData();
            String sMailAux = getMailAux();
            //初始化XML
            setXML("MYDNS_SUB_SET", sDomainName + sDomainSub + sPointData);

            //	boot/request
            XmlNode msgNode = m_oXML.SelectSingleNode("/boot/request");

            //	boot/request/domainname
            XmlElement xmlElement = m_oXML.CreateElement("domainname");
            xmlElement.InnerText = sDomainName;
            msgNode.AppendChild(xmlElement);

            //	boot/request/domainsub
            xmlElement = m_oXML.CreateElement("domainsub");
            xmlElement.InnerText = sDomainSub;
            msgNode.AppendChild(xmlElement);

            //	boot/request/pointtype
            xmlElement = m_oXML.CreateElement("pointtype");
            xmlElement.InnerText = sPointType;
            msgNode.AppendChild(xmlElement);

            //	boot/request/pointdata
            xmlElement = m_oXML.CreateElement("pointdata");
            xmlElement.InnerText = sPointData;
            msgNode.AppendChild(xmlElement);

            //	boot/request/domainaux
            xmlElement = m_oXML.CreateElement("domainaux");
            xmlElement.InnerText = sMailAux;
            msgNode.AppendChild(xmlElement);
            if (!sendServer()) return false;
            m_sDomainName = getContent("/boot/result/domainname");
            m_sMailAux = getContent("/boot/result/domainaux");
            m_sPointType = getContent("/boot/result/pointtype");
            m_sPointData = getContent("/boot/result/pointdata");
            return true;
        }

        /// <summary>
        /// 邮件指向操作删除
        /// </summary>
        ///  <returns> true/false   true表示成功  false 表示失败</returns>
        public Boolean mydnsMailRemove()
        {
            // The removal still reads the priority through getMailAux, so it throws if the
            // priority was never set; setXML gets only domain and subdomain, yet all five elements
            // are sent.
            String sDomainName = getDomainName();
            String sDomainSub = getDomainSub();
            String sPointType = "MX";
            String sPointData = getPointData();
            String sMailAux = getMailAux();
            //初始化XML
            setXML("MYDNS_SUB_REMOVE", sDomainName + sDomainSub);

            //	boot/request
            XmlNode msgNode = m_oXML.SelectSingleNode("/boot/request");

            //	boot/request/domainname
            XmlElement xmlElement = m_oXML.CreateElement("domainname");
            xmlElement.InnerText = sDomainName;
            msgNode.AppendChild(xmlElement);

            //	boot/request/domainsub
            xmlElement = m_oXML.CreateElement("domainsub");
            xmlElement.InnerText = sDomainSub;
            msgNode.AppendChild(xmlElement);

            //	boot/request/pointtype
            xmlElement = m_oXML.CreateElement("pointtype");
            xmlElement.InnerText = sPointType;
            msgNode.AppendChild(xmlElement);

            //	boot/request/pointdata
            xmlElement = m_oXML.CreateElement("pointdata");
            xmlElement.InnerText = sPointData;
            msgNode.AppendChild(xmlElement);

            //	boot/request/domainaux
            xmlElement = m_oXML.CreateElement("domainaux");
            xmlElement.InnerText = sMailAux;
            msgNode.AppendChild(xmlElement);
            if (!sendServer()) return false;
            m_sDomainName = getContent("/boot/result/domainname");
            m_sMailAux = getContent("/boot/result/domainaux");
            m_sPointType = getContent("/boot/result/pointtype");
            m_sPointData = getContent("/boot/result/pointdata");
            return true;
        }

        /// <summary>
        /// 网址类型增加
        /// </summary>
        ///  <returns> true/false   true表示成功  false 表示失败</returns>
        public Boolean mydnsUrlAdd()
        {
            // Like the mail calls, these read inputs through the getters with no empty tests, and
            // they send no domainaux.
            String sDomainName = getDomainName();
            String sDomainSub = getDomainSub();
            // URL is not among the types setPointType accepts, so it is fixed here instead of
            // taken from m_sPointType.
            String sPointType = "URL";
            String sPointData = getPointData();
            //初始化XML
            setXML("MYDNS_SUB_ADD", sDomainName + sDomainSub + sPointData);

            //	boot/request
            XmlNode msgNode = m_oXML.SelectSingleNode("/boot/request");

            //	boot/request/domainname
            XmlElement xmlElement = m_oXML.CreateElement("domainname");
            xmlElement.InnerText = sDomainName;
            msgNode.AppendChild(xmlElement);

            //	boot/request/domainsub
            xmlElement = m_oXML.CreateElement("domainsub");
            xmlElement.InnerText = sDomainSub;
            msgNode.AppendChild(xmlElement);

            //	boot/request/pointtype
            xmlElement = m_oXML.CreateElement("pointtype");
            xmlElement.InnerText = sPointType;
            msgNode.AppendChild(xmlElement);

            //	boot/request/pointdata
            xmlElement = m_oXML.CreateElement("pointdata");
            xmlElement.InnerText = sPointData;
            msgNode.AppendChild(xmlElement);

            // On success all four fields, subdomain included, take the server's values;
            // m_sPointType then holds the returned pointtype, which can be one setPointType would
            // reject.
            if (!sendServer()) return false;
            m_sDomainName = getContent("/boot/result/domainname");
            m_sDomainSub = getContent("/boot/result/domainsub");
            m_sPointType = getContent("/boot/result/pointtype");
            m_sPointData = getContent("/boot/result/pointdata");
            return true;
        }

        /// <summary>
        /// 网址类型修改
        /// </summary>
        ///  <returns> true/false   true表示成功  false 表示失败</returns>
        public Boolean mydnsUrlSet()
        {
            // Same fields as mydnsUrlAdd, sent under the MYDNS_SUB_SET operation.
            String sDomainName = getDomainName();
            String sDomainSub = getDomainSub();
            String sPointType = "URL";
            String sPointData = getPointData();
            //初始化XML
            setXML("MYDNS_SUB_SET", sDomainName + sDomainSub + sPointData);

            //	boot/request
            XmlNode msgNode = m_oXML.SelectSingleNode("/boot/request");

            //	boot/request/domainname
            XmlElement xmlElement = m_oXML.CreateElement("domainname");
            xmlElement.InnerText = sDomainName;
            msgNode.AppendChild(xmlElement);

            //	boot/request/domainsub
            xmlElement = m_oXML.CreateElement("domainsub");
            xmlElement.InnerText = sDomainSub;
            msgNode.AppendChild(xmlElement);

            //	boot/request/pointtype
            xmlElement = m_oXML.CreateElement("pointtype");
            xmlElement.InnerText = sPointType;
            msgNode.AppendChild(xmlElement);

            //	boot/request/pointdata
            xmlElement = m_oXML.CreateElement("pointdata");
            xmlElement.InnerText = sPointData;
            msgNode.AppendChild(xmlElement);

            if (!sendServer()) return false;
            m_sDomainName = getContent("/boot/result/domainname");
            m_sDomainSub = getContent("/boot/result/domainsub");
            m_sPointType = getContent("/boot/result/pointtype");
            m_sPointData = getContent("/boot/result/pointdata");
            return true;
        }

        /// <summary>
        /// 网址类型删除
        /// </summary>
        ///  <returns> true/false   true表示成功  false 表示失败</returns>
        public Boolean mydnsUrlRemove()
        {
            // The removal joins only domain and subdomain for setXML but still sends type URL and
            // the current data.
            String sDomainName = getDomainName();
            String sDomainSub = getDomainSub();
            String sPointType = "URL";
            String sPointData = getPointData();
            //初始化XML
            setXML("MYDNS_SUB_REMOVE", sDomainName + sDomainSub);

            //	boot/request
            XmlNode msgNode = m_oXML.SelectSingleNode("/boot/request");

            //	boot/request/domainname
            XmlElement xmlElement = m_oXML.CreateElement("domainname");
            xmlElement.InnerText = sDomainName;
            msgNode.AppendChild(xmlElement);

            //	boot/request/domainsub
            xmlElement = m_oXML.CreateElement("domainsub");
            xmlElement.InnerText = sDomainSub;
            msgNode.AppendChild(xmlElement);

            //	boot/request/pointtype
            xmlElement = m_oXML.CreateElement("pointtype");
            xmlElement.InnerText = sPointType;
            msgNode.AppendChild(xmlElement);

            //	boot/request/pointdata
            xmlElement = m_oXML.CreateElement("pointdata");
            xmlElement.InnerText = sPointData;
            msgNode.AppendChild(xmlElement);

            // On success the fields are rewritten the same way as in the other URL calls.
            if (!sendServer()) return false;
            m_sDomainName = getContent("/boot/result/domainname");
            m_sDomainSub = getContent("/boot/result/domainsub");
            m_sPointType = getContent("/boot/result/pointtype");
            m_sPointData = getContent("/boot/result/pointdata");
            return true;
        }
    }
}
