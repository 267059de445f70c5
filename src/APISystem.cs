/*
 * Builds and sends requests for the IP whitelist, the online account and backup data packages.
 * Every method follows one sequence: setXML starts the request in the inherited m_oXML, child
 * elements are appended under /boot/request, and sendServer sends it. Only after sendServer
 * returns true is the reply read, either through getContent or directly from m_oServerXML. That
 * order matters, because /boot/request is looked up only after setXML has run, and result paths
 * only hold data after a successful send.
 */
using System;
using System.Text;
using System.Collections;
using System.Xml;
using System.IO;

namespace DevKit.Core
{
	/// <summary>
	/// 系统及数据备份API类
	/// </summary>
	public class APISystem : InitFactory
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public APISystem()
		{
		}

		/// <summary>
		/// 把当前服务器的IP加入开放平台白名单
		/// </summary>
		/// <param name="sIP">服务器IP<br/>（所有的IP必须写成无前导0的格式, 127.000.000.001 写成127.0.0.1）</param>
		/// <param name="sURL">跳转后URL</param>
		/// <returns>成功返回true ,失败返回false</returns>
		public	bool	systemIPAdd(string sIP, string sURL)
		{
			// The second argument to setXML is a string built from the request values. Here it is
			// just the IP; other methods concatenate several values, as onlineIncrease does with
			// sAmount + sBillno.
			setXML("SYSTEM_IP_ADD", sIP);
			XmlNode	xNode	= m_oXML.SelectSingleNode("/boot/request");
			XmlNode	xSubNode;
			xSubNode = m_oXML.CreateElement("ip");
			xSubNode.InnerText = sIP;
			xNode.AppendChild(xSubNode);
			xSubNode = m_oXML.CreateElement("url");
			xSubNode.InnerText = sURL;
			xNode.AppendChild(xSubNode);
			// When the send fails the method returns false and reads nothing from the reply.
			if(!sendServer()){ return false; }
			else{ return true; }
		}

		/// <summary>
		/// 从白名单中删除服务器的IP
		/// </summary>
		/// <param name="sIP">服务器IP<br/>（所有的IP必须写成无前导0的格式, 127.000.000.001 写成127.0.0.1）</param>
		/// <returns>成功返回 true ,失败返回false</returns>
		public	bool	systemIPDelete(string sIP)
		{
			setXML("SYSTEM_IP_DELETE", sIP);
			XmlNode	xNode	= m_oXML.SelectSingleNode("/boot/request");
			XmlNode	xSubNode;
			xSubNode = m_oXML.CreateElement("ip");
			xSubNode.InnerText = sIP;
			xNode.AppendChild(xSubNode);
			if(!sendServer()){ return false; }
			else{ return true; }
		}

		/// <summary>
		/// 查询当前白名单已经加入的IP
		/// </summary>
		/// <returns>Hashtable 的列表 包含以下键值
		/// <para>time：	添加时间</para>
		/// <para>url：		跳转后URL</para>
		/// <para>value：	添加的IP</para>
		/// 。
		/// 失败则返回空列表</returns>
		public	ArrayList	systemIPList()
		{
			// The list request takes no parameters, so an empty string is passed and no child
			// elements are added before sending.
			setXML("SYSTEM_IP_LIST", "");
			bool	isSended = sendServer();
			ArrayList	oArrayList = new ArrayList();
			// A failed send returns an empty list rather than null. Callers therefore cannot tell
			// a failure from an empty whitelist by the list alone.
			if(!isSended){ return	oArrayList; }
			else
			{
				XmlNodeList	oItems = m_oServerXML.SelectNodes("//boot/result/item");
				Hashtable	oHash;
				foreach(XmlNode xItem in oItems){
					oHash = new Hashtable();
					oHash.Add("time",	getAttributes(xItem, "time"));
					oHash.Add("url",	getAttributes(xItem, "url"));
					oHash.Add("value",	xItem.InnerText);
					oArrayList.Add(oHash);
				}
				return	oArrayList;
			}
		}

		/// <summary>
		/// 开通在线账户
		/// </summary>
		/// <returns>bool</returns>
		private	bool	onlineOpen(string sAccount)
		{
			// An empty account is replaced by a fixed default value, but a null account is not.
			// onlineClose, onlineCheck and onlineIncrease repeat the same rule.
			if(sAccount == ""){ sAccount = "6172"; }
			setXML("ONLINE_OPEN", "");
			XmlNode	xNode	= m_oXML.SelectSingleNode("/boot/request");
			XmlNode	xSubNode;
			xSubNode = m_oXML.CreateElement("account");
			xSubNode.InnerText = sAccount;
			xNode.AppendChild(xSubNode);
			if(!sendServer()){ return false; }
			else{ return true; }
		}
		/// <summary>
		/// 关闭在线账户
		/// </summary>
		/// <returns>bool</returns>
		private	bool	onlineClose(string sAccount)
		{
			if(sAccount == ""){ sAccount = "6172"; }
			setXML("ONLINE_CLOSE", "");
			XmlNode	xNode	= m_oXML.SelectSingleNode("/boot/request");
			XmlNode	xSubNode;
			xSubNode = m_oXML.CreateElement("account");
			xSubNode.InnerText = sAccount;
			xNode.AppendChild(xSubNode);
			if(!sendServer()){ return false; }
			else{ return true; }
		}
		/// <summary>
		/// 查询在线账户状态
		/// </summary>
		/// <returns>string  inexistence/Open/Close</returns>
		private	string	onlineCheck(string sAccount)
		{
			if(sAccount == ""){ sAccount = "6172"; }
			setXML("ONLINE_CHECK", "");
			XmlNode	xNode	= m_oXML.SelectSingleNode("/boot/request");
			XmlNode	xSubNode;
			xSubNode = m_oXML.CreateElement("account");
			xSubNode.InnerText = sAccount;
			xNode.AppendChild(xSubNode);
			// A failed send is reported as "inexistence". After a successful send, any status
			// other than "Open" once trimmed, including an empty one, becomes "Close".
			if(!sendServer()){ return "inexistence"; }
			else
			{
				if(getContent("/boot/result/status").Trim() == "Open"){ return "Open"; }
				else{ return "Close"; }
			}
		}
		/// <summary>
		/// 在线账户充值
		/// </summary>
		/// <returns>bool</returns>
		private	bool	onlineIncrease(string sBillno, string sAmount, string sAccount)
		{
			if(sAccount == ""){ sAccount = "6172"; }
			// The second argument is the amount followed by the bill number, so "100" and "B1"
			// give "100B1".
			setXML("ONLINE_INCREASE", sAmount + sBillno);
			XmlNode	xNode	= m_oXML.SelectSingleNode("/boot/request");
			XmlNode	xSubNode;
			xSubNode = m_oXML.CreateElement("account");
			xSubNode.InnerText = sAccount;
			xNode.AppendChild(xSubNode);
			xSubNode = m_oXML.CreateElement("billno");
			xSubNode.InnerText = sBillno;
			xNode.AppendChild(xSubNode);
			xSubNode = m_oXML.CreateElement("amount");
			xSubNode.InnerText = sAmount;
			xNode.AppendChild(xSubNode);
			if(!sendServer()){ return false; }
			else{ return true; }
		}

		/// <summary>
		/// 产生构造业务备份数据。<br />
		/// 指定开放平台产品，生成备份数据包<br />
		/// 
		/// 参数：<br />
		/// 1、sProduct：向哪个开放平台产品提供服务，填MAIL表示给MAIL提供数据。<br />
		///
		/// 2、sServiceKey：获取业务备份数据参数
		/// 
		/// 3、sBeginDate、sEndDate：备份数据的起止日期<br />
		/// </summary>
		/// <returns> 成功返回产生的文件总数,失败返回0</returns>
		private	int	dataPack(string sProduct, string sBeginDate, string sEndDate, string sServiceKey)
		{
			XmlNode	xNode;
			XmlNode	xSubNode;

			setXML("DATA_PACK", sProduct);
			xNode = m_oXML.SelectSingleNode("/boot/request");

			xSubNode = m_oXML.CreateElement("product");
			xSubNode.InnerText = sProduct;
			xNode.AppendChild(xSubNode);
			xSubNode = m_oXML.CreateElement("servicekey");
			xSubNode.InnerText = sServiceKey;
			xNode.AppendChild(xSubNode);
			xSubNode = m_oXML.CreateElement("begindate");
			xSubNode.InnerText = sBeginDate;
			xNode.AppendChild(xSubNode);
			xSubNode = m_oXML.CreateElement("enddate");
			xSubNode.InnerText = sEndDate;
			xNode.AppendChild(xSubNode);

			// A failed send returns 0. On success, packagesum is parsed with int.Parse, which
			// throws on empty or non-numeric text, and a reply of 0 looks the same as a failure.
			if(!sendServer()){ return 0; }
			else{ return int.Parse(getContent("/boot/result/packagesum")); }
		}

		/// <summary>
		/// 获取备份数据包，并写入指定目录。<br />
		/// 参数：<br />
		/// 1、sFile：文件名，参照的格式为"MAIL.rptnum.dat/.end"，前面会加上 agentid。<br />
		/// 2、sToDir：保存数据包的目录。<br />
		/// </summary>
		/// <returns> Boolean 成功 true 失败 false</returns>
		private	bool	dataGet(string sFile, string sToDir)
		{
			// The agent ID and a dot are put in front of the file name. For example, "MAIL.1.dat"
			// becomes "<agentid>.MAIL.1.dat", and that same name is used both in the request and
			// as the local file name.
			string sPackage = getAgentID() + "." + sFile ;
			setXML("DATA_GET", sPackage);
			XmlNode	xNode	= m_oXML.SelectSingleNode("/boot/request");
			XmlNode	xSubNode;
			xSubNode = m_oXML.CreateElement("package");
			xSubNode.InnerText = sPackage;
			xNode.AppendChild(xSubNode);
			if(!sendServer()){ return false; }
			else
			{
				try
				{
					// The payload is Base64 decoded and the raw bytes are written unchanged.
					byte[]					byteDatas = Convert.FromBase64String(getContent("//boot/result/data"));
					// The path is formed by plain concatenation, so sToDir must end with a
					// directory separator; FileMode.Create overwrites an existing file. The file is
					// closed even when the write fails.
					using (FileStream		fsDataPost = new FileStream( sToDir + sPackage, FileMode.Create ))
						fsDataPost.Write( byteDatas, 0, byteDatas.Length );
				}
				catch
				{
					// This catch handles any exception in the try block, including Base64 decoding
					// errors. Each one is reported as missing write permission with code 1909.
					setMessage("1909", "目录("+ sToDir +")没有写入权限");
					return	false;
				}
				return true;
			}
		}
	}
}
