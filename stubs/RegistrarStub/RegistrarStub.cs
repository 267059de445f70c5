// 注册商 XML API 服务器的替身（stand-in），不是真正的注册商服务器。
// 真正的服务器（代理商的计费与开通后台，指挥注册局与主机）在此无法取得；本程序只在内存中保存状态，
// 每个回答都由收到的请求算出，供 DevKit.Core 的测试与示例使用。契约见 ../shared/STUB.md。
// 启动：mono stubs/RegistrarStub/bin/Release/net48/RegistrarStub.exe URL AGENT
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace RegistrarStub
{
	public class StubException : Exception
	{
		public string m_sCode;
		public StubException(string sCode, string sMessage) : base(sMessage) { m_sCode = sCode; }
	}

	public class RegistrarStub
	{
		private string m_sUrl;
		private string m_sAgent;
		private HttpListener m_oListener;
		private Thread m_oThread;
		// 所有业务记录：键为 "类型:名称"，值为记录元素（子元素即字段）
		private XmlDocument m_oStore = new XmlDocument();
		private Dictionary<string, XmlElement> m_hStore = new Dictionary<string, XmlElement>();
		private int m_iSite = 0;
		// 虚拟主机产品：网页空间、数据库大小（MB）
		private Dictionary<string, int[]> m_hHostProduct = new Dictionary<string, int[]>
		{
			{ "HOST_100M", new int[] { 100, 0 } },
			{ "HOST_300M", new int[] { 300, 50 } },
			{ "PK_A", new int[] { 200, 20 } },
			{ "PK_B", new int[] { 500, 100 } },
		};
		private XmlDocument m_oRequest;
		private XmlElement m_oResult;

		public static void Main(string[] args)
		{
			if (args.Length != 2)
			{
				Console.WriteLine("用法: RegistrarStub.exe URL AGENT");
				Environment.Exit(2);
			}
			new RegistrarStub(args[0], args[1]).Start();
			Console.WriteLine("RegistrarStub（注册商服务器替身）: " + args[0] + " agent " + args[1]);
			Thread.Sleep(Timeout.Infinite);
		}

		public RegistrarStub(string sUrl, string sAgent)
		{
			m_sUrl = sUrl;
			m_sAgent = sAgent;
		}

		public void Start()
		{
			m_oListener = new HttpListener();
			m_oListener.Prefixes.Add(new Uri(m_sUrl).GetLeftPart(UriPartial.Authority) + "/");
			m_oListener.Start();
			m_oThread = new Thread(serve);
			m_oThread.IsBackground = true;
			m_oThread.Start();
		}

		public void Stop()
		{
			m_oListener.Close();
			m_oThread.Join();
		}

		private void serve()
		{
			while (true)
			{
				HttpListenerContext oContext;
				try { oContext = m_oListener.GetContext(); }
				catch { return; }
				string sBody = new StreamReader(oContext.Request.InputStream, Encoding.UTF8).ReadToEnd();
				byte[] aReply = Encoding.UTF8.GetBytes(handle(sBody));
				oContext.Response.ContentType = "text/xml; charset=UTF-8";
				oContext.Response.ContentLength64 = aReply.Length;
				oContext.Response.OutputStream.Write(aReply, 0, aReply.Length);
				oContext.Response.Close();
			}
		}

		// 处理一个请求，返回回答的 XML
		public string handle(string sBody)
		{
			XmlDocument oReply = new XmlDocument();
			oReply.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><boot><message value=\"0000\">成功</message><result/></boot>");
			XmlElement oMessage = (XmlElement)oReply.SelectSingleNode("/boot/message");
			m_oResult = (XmlElement)oReply.SelectSingleNode("/boot/result");
			try
			{
				m_oRequest = new XmlDocument();
				m_oRequest.XmlResolver = null;
				try { m_oRequest.LoadXml(sBody); }
				catch (XmlException e) { throw new StubException("8000", "请求无法解析：" + e.Message); }
				if (text("/boot/owner") != m_sAgent) throw new StubException("8001", "代理帐号不正确");
				command(text("/boot/command"));
			}
			catch (Exception e)
			{
				StubException oError = e as StubException ?? new StubException("8009", "请求数据不正确：" + e.Message);
				oMessage.SetAttribute("value", oError.m_sCode);
				oMessage.InnerText = oError.Message;
				m_oResult.RemoveAll();
			}
			return oReply.OuterXml;
		}

		private void command(string sCommand)
		{
			XmlElement o;
			switch (sCommand)
			{
				// 域名
				case "DOMAIN_CHECK":
					check("DOMAIN", "domainname");
					answer("domaincomplex", req("domaincomplex"));
					answer("encode", req("encode"));
					break;
				case "DOMAIN_NEW":
					o = open("DOMAIN", req("domainname"));
					keep(o, "domainname", "domaincomplex", "encode", "period", "nameserver");
					contacts(o);
					set(o, "host", "");
					set(o, "status", "");
					dates(o);
					set(o, "cipher", cipher());
					answerFrom(o, "domainname", "encode", "cipher", "creationdate", "expirationdate");
					break;
				case "DOMAIN_RENEW":
					o = renew(find("DOMAIN", req("domainname")), "expirationdate");
					answerFrom(o, "domainname", "encode", "expirationdate");
					break;
				case "DOMAIN_REMOVE":
					o = find("DOMAIN", req("domainname"));
					m_hStore.Remove("DOMAIN:" + req("domainname"));
					answerFrom(o, "domainname", "encode");
					break;
				case "DOMAIN_GET_STATUS":
					answerFrom(find("DOMAIN", req("domainname")), "domainname", "domaincomplex", "encode", "cipher",
						"creationdate", "expirationdate", "nameserver", "host", "status");
					break;
				case "DOMAIN_SET_STATUS":
					o = find("DOMAIN", req("domainname"));
					keep(o, "status");
					answerFrom(o, "domainname", "encode", "status");
					break;
				case "DOMAIN_SET_CONTACT":
					contacts(find("DOMAIN", req("domainname")));
					goto case "DOMAIN_GET_CONTACT";
				case "DOMAIN_GET_CONTACT":
					o = find("DOMAIN", req("domainname"));
					answerFrom(o, "domainname", "encode");
					foreach (XmlNode oContact in o.SelectNodes("contact")) m_oResult.AppendChild(m_oResult.OwnerDocument.ImportNode(oContact, true));
					break;
				case "DOMAIN_DNS_UPDATE":
					o = find("DOMAIN", req("domainname"));
					keep(o, "nameserver");
					answerFrom(o, "domainname", "encode", "nameserver");
					break;
				case "DOMAIN_DNS_DECLARE":
					if (req("registrar") != "CNNIC" && req("registrar") != "ICANN" && req("registrar") != "PIR")
						throw new StubException("8009", "注册商必须为CNNIC、ICANN或PIR");
					o = open("NAMESERVER", req("nameserver"));
					keep(o, "registrar", "nameserver");
					answerFrom(o, "registrar", "nameserver");
					break;
				case "DOMAIN_HOST_NEW":
				case "DOMAIN_HOST_UPDATE":
				case "DOMAIN_HOST_REMOVE":
					domainHost(sCommand, find("DOMAIN", req("domainname")));
					break;
				case "DOMAIN_TRANSFER_CHECK":
					if (!has("DOMAIN", req("domainname")))
					{
						answer("domainname", req("domainname"));
						answer("encode", req("encode"));
						answer("status", "unavailable");
						break;
					}
					o = find("DOMAIN", req("domainname"));
					string sName = req("domainname").ToLower();
					answer("status", "available");
					answer("registrar", sName.EndsWith(".cn") ? "CNNIC" : sName.EndsWith(".org") ? "PIR" : "ICANN");
					answerFrom(o, "domainname", "encode", "nameserver");
					XmlNode oEmail = o.SelectSingleNode("contact[@tag='ADM']/email");
					answer("email", oEmail == null ? "" : oEmail.InnerText);
					break;
				case "DOMAIN_TRANSFER_SUBMIT":
					o = find("DOMAIN", req("domainname"));
					if (req("cipher") != get(o, "cipher")) throw new StubException("8005", "域名密码不正确");
					keep(o, "period", "nameserver", "url");
					contacts(o);
					answerFrom(o, "domainname", "encode");
					break;
				case "DOMAIN_SET_CIPHER":
					o = find("DOMAIN", req("domainname"));
					if (req("oldcipher") != get(o, "cipher")) throw new StubException("8005", "域名密码不正确");
					set(o, "cipher", req("newcipher"));
					answerFrom(o, "domainname", "encode");
					break;
				// IP 白名单
				case "SYSTEM_IP_ADD":
					o = open("IP", req("ip"));
					keep(o, "ip", "url");
					set(o, "time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
					answerFrom(o, "ip");
					break;
				case "SYSTEM_IP_DELETE":
					answerFrom(find("IP", req("ip")), "ip");
					m_hStore.Remove("IP:" + req("ip"));
					break;
				case "SYSTEM_IP_LIST":
					foreach (KeyValuePair<string, XmlElement> oPair in m_hStore)
					{
						if (!oPair.Key.StartsWith("IP:")) continue;
						XmlElement oItem = answer("item", get(oPair.Value, "ip"));
						oItem.SetAttribute("time", get(oPair.Value, "time"));
						oItem.SetAttribute("url", get(oPair.Value, "url"));
					}
					break;
				default:
					if (!mydns(sCommand) && !post(sCommand) && !wap(sCommand) && !sms(sCommand) && !host(sCommand))
						throw new StubException("8002", "未知命令：" + sCommand);
					break;
			}
		}

		// 域名下的子主机（host/item：文本为名称，ip 为属性）
		private void domainHost(string sCommand, XmlElement oDomain)
		{
			string sName = sCommand == "DOMAIN_HOST_REMOVE" ? req("host") : req("host/name");
			XmlElement oItem = (XmlElement)oDomain.SelectSingleNode("host/item[text()='" + sName.Replace("'", "") + "']");
			if (sCommand == "DOMAIN_HOST_NEW")
			{
				if (oItem != null) throw new StubException("8004", "子主机已存在：" + sName);
				oItem = add((XmlElement)oDomain.SelectSingleNode("host"), "item", sName);
			}
			else if (oItem == null) throw new StubException("8003", "子主机不存在：" + sName);
			answerFrom(oDomain, "domainname", "encode");
			if (sCommand == "DOMAIN_HOST_REMOVE")
			{
				oItem.ParentNode.RemoveChild(oItem);
				answer("host", sName).SetAttribute("ip", oItem.GetAttribute("ip"));
				return;
			}
			oItem.SetAttribute("ip", req("host/ip"));
			XmlElement oHost = answer("host", "");
			add(oHost, "name", sName);
			add(oHost, "ip", req("host/ip"));
		}

		// MyDNS：记录为 item（文本为 domainsub，属性 type、data、aux）
		private bool mydns(string sCommand)
		{
			string sDomain = req("domainname");
			XmlElement o;
			switch (sCommand)
			{
				case "MYDNS_CHECK":
					check("MYDNS", "domainname");
					return true;
				case "MYDNS_NEW":
					o = open("MYDNS", sDomain);
					keep(o, "domainname");
					set(o, "cipher", cipher());
					answerFrom(o, "domainname", "cipher");
					return true;
				case "MYDNS_SET_CIPHER":
					set(find("MYDNS", sDomain), "cipher", req("cipher"));
					goto case "MYDNS_GET_CIPHER";
				case "MYDNS_GET_CIPHER":
					answerFrom(find("MYDNS", sDomain), "domainname", "cipher");
					return true;
				case "MYDNS_SUB_ADD":
				case "MYDNS_SUB_SET":
				case "MYDNS_SUB_REMOVE":
					o = find("MYDNS", sDomain);
					XmlElement oItem = null;
					foreach (XmlElement oRecord in o.SelectNodes("item"))
						if (oRecord.InnerText == req("domainsub") && oRecord.GetAttribute("type") == req("pointtype")) oItem = oRecord;
					if (sCommand == "MYDNS_SUB_ADD")
					{
						if (oItem != null) throw new StubException("8004", "记录已存在：" + req("domainsub") + " " + req("pointtype"));
						oItem = add(o, "item", req("domainsub"));
						oItem.SetAttribute("type", req("pointtype"));
					}
					else if (oItem == null) throw new StubException("8003", "记录不存在：" + req("domainsub") + " " + req("pointtype"));
					if (sCommand == "MYDNS_SUB_REMOVE") o.RemoveChild(oItem);
					else
					{
						oItem.SetAttribute("data", req("pointdata"));
						oItem.SetAttribute("aux", req("domainaux"));
					}
					answer("domainname", sDomain);
					answer("domainsub", oItem.InnerText);
					answer("pointtype", oItem.GetAttribute("type"));
					answer("pointdata", oItem.GetAttribute("data"));
					answer("domainaux", oItem.GetAttribute("aux"));
					return true;
				case "MYDNS_SUB_LIST":
					o = find("MYDNS", sDomain);
					answer("domainname", sDomain);
					XmlElement oMail = answer("domainmail", ""), oSub = answer("domainsub", ""), oUrl = answer("domainurl", "");
					foreach (XmlElement oRecord in o.SelectNodes("item"))
					{
						string sType = oRecord.GetAttribute("type");
						(sType == "MX" ? oMail : sType == "URL" ? oUrl : oSub).AppendChild(m_oResult.OwnerDocument.ImportNode(oRecord, true));
					}
					return true;
			}
			return false;
		}

		// 邮局
		private bool post(string sCommand)
		{
			string sDomain = req("domainname");
			XmlElement o;
			switch (sCommand)
			{
				case "POST_CHECK":
					check("POST", "domainname");
					return true;
				case "POST_NEW":
					o = open("POST", sDomain);
					keep(o, "product", "quantity", "domainname", "group", "period", "contact");
					dates(o);
					set(o, "cipher", cipher());
					break;
				case "POST_UPDATE":
					o = find("POST", sDomain);
					product(o, ((XmlElement)m_oRequest.SelectSingleNode("/boot/request/product")).GetAttribute("exist"));
					keep(o, "product", "quantity");
					break;
				case "POST_RENEW":
					answerFrom(renew(find("POST", sDomain), "expirationdate"), "product", "quantity", "domainname", "expirationdate");
					return true;
				case "POST_GET_STATUS":
					o = find("POST", sDomain);
					answer("status", status(o));
					break;
				case "POST_SET_CONTACT":
					keep(find("POST", sDomain), "contact");
					goto case "POST_GET_CONTACT";
				case "POST_GET_CONTACT":
					answerFrom(find("POST", sDomain), "domainname", "contact");
					return true;
				default:
					return false;
			}
			answerFrom(o, "product", "quantity", "group", "cipher", "domainname", "creationdate", "expirationdate");
			return true;
		}

		// WAP 网站及其插件
		private bool wap(string sCommand)
		{
			string sUser = req("username");
			XmlElement o;
			switch (sCommand)
			{
				case "WAP_CHECK":
					if (has("WAP", sUser)) throw new StubException("8004", "WAP用户名已被占用：" + sUser);
					answer("username", sUser);
					return true;
				case "WAP_NEW":
					o = open("WAP", sUser);
					keep(o, "username", "product", "period", "contact");
					dates(o);
					set(o, "password", cipher());
					answerFrom(o, "username", "product", "creationdate", "expirationdate", "password");
					return true;
				case "WAP_UPDATE":
					o = find("WAP", sUser);
					keep(o, "product");
					answerFrom(o, "username", "product", "expirationdate");
					return true;
				case "WAP_RENEW":
					answerFrom(renew(find("WAP", sUser), "expirationdate"), "username", "expirationdate");
					return true;
				case "WAP_PLUG_NEW":
					find("WAP", sUser);
					o = open("WAPPLUG", sUser + "/" + req("plugin"));
					keep(o, "username", "plugin", "period");
					dates(o);
					answerFrom(o, "username", "plugin", "creationdate", "expirationdate");
					return true;
				case "WAP_PLUG_RENEW":
					find("WAP", sUser);
					answerFrom(renew(find("WAPPLUG", sUser + "/" + req("plugin")), "expirationdate"), "username", "plugin", "expirationdate");
					return true;
			}
			return false;
		}

		// 短信网址
		private bool sms(string sCommand)
		{
			string sName = req("smsname");
			XmlElement o;
			switch (sCommand)
			{
				case "SMS_CHECK":
					check("SMS", "smsname");
					return true;
				case "SMS_NEW":
					o = open("SMS", sName);
					keep(o, "smsname", "product", "period", "contact");
					set(o, "quantity", "0");
					dates(o);
					answerFrom(o, "smsname", "product", "creationdate", "expirationdate");
					return true;
				case "SMS_RENEW":
					o = product(find("SMS", sName), req("product"));
					answerFrom(renew(o, "expirationdate"), "smsname", "product", "expirationdate");
					return true;
				case "SMS_CHARGE":
					o = product(find("SMS", sName), req("product"));
					set(o, "quantity", (int.Parse(get(o, "quantity")) + int.Parse(req("quantity"))).ToString());
					answerFrom(o, "smsname", "product", "quantity");
					return true;
				case "SMS_REMOVE":
					o = product(find("SMS", sName), req("product"));
					m_hStore.Remove("SMS:" + sName);
					answerFrom(o, "smsname", "product");
					return true;
			}
			return false;
		}

		// 虚拟主机（网站）
		private bool host(string sCommand)
		{
			XmlElement o;
			switch (sCommand)
			{
				case "HOST_CHECK":
					bool bFree = true;
					foreach (XmlNode oBind in m_oRequest.SelectNodes("/boot/request/bind")) bFree &= boundTo(oBind.InnerText) == null;
					answer("bind", req("bind"));
					answer("status", bFree ? "available" : "unavailable");
					return true;
				case "HOST_NEW":
					int[] aSize = size(req("product"));
					foreach (XmlNode oBind in m_oRequest.SelectNodes("/boot/request/bind")) bindable(oBind.InnerText, null);
					string sUser = "web" + (++m_iSite);
					o = open("HOST", sUser);
					set(o, "username", sUser);
					keep(o, "product", "group", "period", "contact");
					set(o, "host", sUser + "." + req("group").ToLower() + ".host.stub");
					set(o, "dbname", sUser + "_db");
					set(o, "space", aSize[0].ToString()).SetAttribute("add", "0");
					set(o, "dbspace", aSize[1].ToString()).SetAttribute("add", "0");
					set(o, "bind", "");
					bind(o, true);
					dates(o);
					set(o, "cipher", cipher());
					break;
				case "HOST_UPDATE":
					o = find("HOST", req("username"));
					product(o, ((XmlElement)m_oRequest.SelectSingleNode("/boot/request/product")).GetAttribute("exist"));
					aSize = size(req("product"));
					keep(o, "product");
					grow(o, "space", aSize[0], 0);
					grow(o, "dbspace", aSize[1], 0);
					break;
				case "HOST_RENEW":
					answerFrom(renew(find("HOST", req("username")), "expirationdate"), "product", "username", "expirationdate", "bind");
					return true;
				case "HOST_ADD_SPACE":
				case "HOST_ADD_DATABASE":
					o = find("HOST", req("username"));
					string sPart = sCommand == "HOST_ADD_SPACE" ? "space" : "dbspace";
					string sSent = sCommand == "HOST_ADD_SPACE" ? "space" : "database";
					grow(o, sPart, size(get(o, "product"))[sPart == "space" ? 0 : 1], int.Parse(req(sSent)));
					if (get(o, sPart + "expiration") == "") set(o, sPart + "expiration", get(o, "expirationdate"));
					answerFrom(o, "product", "username");
					answer(sSent, get(o, sPart));
					return true;
				case "HOST_BIND_ADD":
				case "HOST_BIND_DELETE":
					o = find("HOST", req("username"));
					bind(o, sCommand == "HOST_BIND_ADD");
					answerFrom(o, "product", "username", "host", "bind");
					return true;
				case "HOST_GET_STATUS":
					o = find("HOST", req("username"));
					answer("status", status(o));
					break;
				case "HOST_SET_CONTACT":
					keep(find("HOST", req("username")), "contact");
					goto case "HOST_GET_CONTACT";
				case "HOST_GET_CONTACT":
					answerFrom(find("HOST", req("username")), "product", "username", "contact");
					return true;
				case "HOST_RENEW_SPACE":
				case "HOST_RENEW_DATABASE":
					o = find("HOST", req("username"));
					string sExpiration = sCommand == "HOST_RENEW_SPACE" ? "spaceexpiration" : "dbspaceexpiration";
					if (get(o, sExpiration) == "") throw new StubException("8003", "没有可续费的扩容");
					renew(o, sExpiration);
					answerFrom(o, "product", "username");
					answer("expirationdate", get(o, sExpiration));
					return true;
				default:
					return false;
			}
			answerFrom(o, "product", "username", "group", "cipher", "host", "creationdate", "expirationdate", "bind",
				"dbname", "dbspace", "space");
			return true;
		}

		// 产品对应的网页空间与数据库大小
		private int[] size(string sProduct)
		{
			if (!m_hHostProduct.ContainsKey(sProduct)) throw new StubException("8007", "未知产品：" + sProduct);
			return m_hHostProduct[sProduct];
		}

		// 空间为产品大小加上扩容，扩容（增加 iMore）记在 add 属性
		private void grow(XmlElement o, string sPart, int iBase, int iMore)
		{
			XmlElement oSpace = (XmlElement)o.SelectSingleNode(sPart);
			int iAdd = int.Parse(oSpace.GetAttribute("add")) + iMore;
			oSpace.InnerText = (iBase + iAdd).ToString();
			oSpace.SetAttribute("add", iAdd.ToString());
		}

		// 绑定或解除请求中的域名
		private void bind(XmlElement o, bool bAdd)
		{
			XmlElement oBinds = (XmlElement)o.SelectSingleNode("bind");
			foreach (XmlNode oBind in m_oRequest.SelectNodes("/boot/request/bind"))
			{
				string sDomain = oBind.InnerText;
				if (bAdd && bindable(sDomain, get(o, "username")) == null) add(oBinds, "item", sDomain);
				if (bAdd) continue;
				if (boundTo(sDomain) != get(o, "username")) throw new StubException("8003", "域名没有绑定到此网站：" + sDomain);
				foreach (XmlNode oItem in oBinds.SelectNodes("item")) if (oItem.InnerText == sDomain) oBinds.RemoveChild(oItem);
			}
		}

		// 域名已绑定到别的网站时拒绝
		private string bindable(string sDomain, string sUser)
		{
			string sBound = boundTo(sDomain);
			if (sBound != null && sBound != sUser) throw new StubException("8008", "域名已绑定到其他网站：" + sDomain);
			return sBound;
		}

		private string boundTo(string sDomain)
		{
			foreach (KeyValuePair<string, XmlElement> oPair in m_hStore)
				if (oPair.Key.StartsWith("HOST:"))
					foreach (XmlNode oItem in oPair.Value.SelectNodes("bind/item"))
						if (oItem.InnerText == sDomain) return get(oPair.Value, "username");
			return null;
		}

		#region 记录与回答的辅助方法
		private string text(string sPath)
		{
			XmlNode oNode = m_oRequest.SelectSingleNode(sPath);
			return oNode == null ? "" : oNode.InnerText.Trim();
		}

		private string req(string sName)
		{
			return text("/boot/request/" + sName);
		}

		private bool has(string sKind, string sKey)
		{
			return m_hStore.ContainsKey(sKind + ":" + sKey);
		}

		// 查询：回答名称，尚未开通时 status 为 available
		private void check(string sKind, string sName)
		{
			answer(sName, req(sName));
			answer("status", has(sKind, req(sName)) ? "registered" : "available");
		}

		private XmlElement find(string sKind, string sKey)
		{
			if (!has(sKind, sKey)) throw new StubException("8003", "没有开通或不存在：" + sKey);
			return m_hStore[sKind + ":" + sKey];
		}

		private XmlElement open(string sKind, string sKey)
		{
			if (sKey == "") throw new StubException("8009", "缺少名称");
			if (has(sKind, sKey)) throw new StubException("8004", "已经存在：" + sKey);
			XmlElement o = m_oStore.CreateElement("record");
			m_hStore[sKind + ":" + sKey] = o;
			return o;
		}

		// 请求中的 exist 或 product 必须与保存的产品相同
		private XmlElement product(XmlElement o, string sProduct)
		{
			if (sProduct != get(o, "product")) throw new StubException("8006", "产品不符：" + sProduct);
			return o;
		}

		private string get(XmlElement o, string sName)
		{
			XmlNode oNode = o.SelectSingleNode(sName);
			return oNode == null ? "" : oNode.InnerText;
		}

		private XmlElement set(XmlElement o, string sName, string sText)
		{
			XmlNode oOld = o.SelectSingleNode(sName);
			if (oOld != null) o.RemoveChild(oOld);
			return add(o, sName, sText);
		}

		private XmlElement add(XmlElement o, string sName, string sText)
		{
			XmlElement oNew = o.OwnerDocument.CreateElement(sName);
			oNew.InnerText = sText;
			o.AppendChild(oNew);
			return oNew;
		}

		// 把请求中的这些元素（连同子元素）保存进记录
		private void keep(XmlElement o, params string[] aNames)
		{
			foreach (string sName in aNames)
			{
				XmlNode oSent = m_oRequest.SelectSingleNode("/boot/request/" + sName);
				XmlNode oOld = o.SelectSingleNode(sName);
				if (oOld != null) o.RemoveChild(oOld);
				o.AppendChild(oSent == null ? m_oStore.CreateElement(sName) : m_oStore.ImportNode(oSent, true));
			}
		}

		// 保存请求中的联系人，每个类型一个（同类型以后发的为准）
		private void contacts(XmlElement o)
		{
			foreach (XmlElement oContact in m_oRequest.SelectNodes("/boot/request/contact"))
			{
				XmlNode oOld = o.SelectSingleNode("contact[@tag='" + oContact.GetAttribute("tag").Replace("'", "") + "']");
				if (oOld != null) o.RemoveChild(oOld);
				o.AppendChild(m_oStore.ImportNode(oContact, true));
			}
		}

		private void dates(XmlElement o)
		{
			set(o, "creationdate", DateTime.Today.ToString("yyyy-MM-dd"));
			renew(o, "expirationdate", get(o, "creationdate"));
		}

		// 日期加上请求中的 period 年
		private XmlElement renew(XmlElement o, string sName, string sFrom = null)
		{
			DateTime dFrom = DateTime.ParseExact(sFrom ?? get(o, sName), "yyyy-MM-dd", null);
			set(o, sName, dFrom.AddYears(int.Parse(req("period"))).ToString("yyyy-MM-dd"));
			return o;
		}

		private string status(XmlElement o)
		{
			return string.CompareOrdinal(DateTime.Today.ToString("yyyy-MM-dd"), get(o, "expirationdate")) <= 0 ? "active" : "expired";
		}

		private string cipher()
		{
			const string sChars = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnpqrstuvwxyz23456789";
			byte[] aRandom = new byte[16];
			using (System.Security.Cryptography.RandomNumberGenerator oRandom = System.Security.Cryptography.RandomNumberGenerator.Create())
				oRandom.GetBytes(aRandom);
			StringBuilder sb = new StringBuilder();
			foreach (byte b in aRandom) sb.Append(sChars[b % sChars.Length]);
			return sb.ToString();
		}

		private XmlElement answer(string sName, string sText)
		{
			return add(m_oResult, sName, sText);
		}

		private void answerFrom(XmlElement o, params string[] aNames)
		{
			foreach (string sName in aNames)
			{
				XmlNode oNode = o.SelectSingleNode(sName);
				if (oNode != null) m_oResult.AppendChild(m_oResult.OwnerDocument.ImportNode(oNode, true));
			}
		}
		#endregion
	}
}
