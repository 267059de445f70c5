/*
 * Builds an XML request holding a command, owner and checksum, posts it to a server URL and reads
 * values back from the XML reply. A code/message pair is the shared error state: setXML,
 * sendServer and the readers record failures in it. sendServer refuses to post while the code is
 * not "0000", so cleanMessage must be called after any error before another send. Derived types
 * call setXML, may fill the empty request element through m_oXML, call sendServer, then read reply
 * values with getContent or getAttributes.
 */
using System.Xml;
using System.Configuration;

namespace DevKit.Core
{
	public class InitFactory
	{
		private System.String m_sUserName;
		private System.String m_sLinkPass;
		private System.String m_sServerUrl;
		protected System.Xml.XmlDocument m_oServerXML;
		
		private System.String m_sCode;
		private System.String m_sMessage;
		private System.String m_sPostDebug;
		private PostHttp m_oPost = new PostHttp();
		
		protected System.Xml.XmlDocument m_oXML;
		
		/// <summary>
		/// The URL keeps its built-in default unless DEVKIT_SERVER_URL is set. The credential and
		/// debug keys come straight from app settings and stay null when a key is missing.
		/// </summary>
		public InitFactory()
		{
			m_sServerUrl = "http://v3.registrar.example/epp/EPP_API.php";
			if (System.Configuration.ConfigurationSettings.AppSettings["DEVKIT_SERVER_URL"] != null)
				m_sServerUrl = System.Configuration.ConfigurationSettings.AppSettings["DEVKIT_SERVER_URL"];
			// "0000" is the no-error code that checkMessage tests against.
			m_sCode = "0000";
			m_sMessage = "NO";
			m_sUserName = System.Configuration.ConfigurationSettings.AppSettings["DEVKIT_USRENAME"];
			m_sLinkPass = System.Configuration.ConfigurationSettings.AppSettings["DEVKIT_LINKPASS"];
			m_oPost.m_bShowDebug = System.Configuration.ConfigurationSettings.AppSettings["DEVKIT_DEBUG"];
			m_oPost.m_bSaveDebug = System.Configuration.ConfigurationSettings.AppSettings["DEVKIT_DEBUG_DIR"];
		}
		// 连接代理帐号
		public bool setAgent(System.String sUserName, System.String sLinkPass)
		{
			m_sUserName = sUserName;
			m_sLinkPass = sLinkPass;
			return true;
		}
		
		// 设置保存调试文件夹
		public bool setSaveDebug(System.String sSaveDir)
		{
			m_oPost.m_bSaveDebug = sSaveDir;
			return true;
		}
		// 设置客户端调试开关(Debug)
		public bool setPostDebug(System.String sShowDebug)
		{
			m_oPost.m_bShowDebug = sShowDebug;
			return true;
		}
		// 获得用户名
		protected System.String getAgentID()
		{
			return m_sUserName;
		}
		// 获得DevKit
		protected System.String getDevKit()
		{
			return "DevKit V1.0";
		}
		// 建立 Request XML
		protected bool setXML(System.String sCommand, System.String sParam)
		{
			// Each call discards the previous request document.
			m_oXML = new System.Xml.XmlDocument();
			try
			{
				System.Xml.XmlDeclaration oDeclare = m_oXML.CreateXmlDeclaration("1.0", "UTF-8", null);
				m_oXML.AppendChild(oDeclare);
				System.Xml.XmlElement oNode = m_oXML.CreateElement("", "boot", "");
				m_oXML.AppendChild(oNode);
				oNode= m_oXML.CreateElement("", "command", "");
				System.Xml.XmlText oText = m_oXML.CreateTextNode(sCommand);
				oNode.AppendChild(oText);
				// Index 1 is the boot element, because index 0 is the XML declaration.
				m_oXML.ChildNodes.Item(1).AppendChild(oNode);
				oNode= m_oXML.CreateElement("", "owner", "");
				oNode.SetAttribute("epp", "3.0");
				oNode.SetAttribute("origin", "API");
				oText = m_oXML.CreateTextNode(m_sUserName);
				oNode.AppendChild(oText);
				m_oXML.ChildNodes.Item(1).AppendChild(oNode);
				oNode= m_oXML.CreateElement("", "request", "");
				m_oXML.ChildNodes.Item(1).AppendChild(oNode);
				oNode= m_oXML.CreateElement("", "checksum", "");
				// sParam goes into the checksum only; this method does not write it into the
				// request.
				oText = m_oXML.CreateTextNode(creatChecksum(sCommand, sParam));
				oNode.AppendChild(oText);
				m_oXML.ChildNodes.Item(1).AppendChild(oNode);
			}
			catch
			{
				setMessage("1800", "请设置您的代理帐号和密码");
			}
			// Returns true even when the catch recorded an error; that error blocks the later
			// sendServer call instead.
			return true;
		}
		// 发送 XML
		protected bool sendServer()
		{
			// 判断是否出错
			if (checkMessage())
				return false;
			// The whole request XML is posted as a single field.
			m_oPost.addFields(m_oXML.OuterXml);
			// 发送
			if (m_oPost.postPage(m_sServerUrl))
			{
				try
				{
					m_oServerXML = new System.Xml.XmlDocument();
					// A null resolver stops external resources from being fetched while the reply
					// is parsed.
					m_oServerXML.XmlResolver = null;
					m_sPostDebug = m_oPost.m_sResult;
					m_oServerXML.LoadXml(m_oPost.getContent());
					// If /boot/message is missing, oNode is null and GetAttribute throws, which is
					// recorded as 1902.
					System.Xml.XmlElement oNode = m_oServerXML.SelectSingleNode("/boot/message") as System.Xml.XmlElement;
					System.String sValue = oNode.GetAttribute("value");
					// 如果是返回是 0000 ，则判断成功
					if (sValue == "0000")
					{
						m_sMessage = "OK";
						return true;
					}
					else
					{
						// The server's code and text become the error state, so later sends stay
						// blocked until cleanMessage is called.
						setMessage(sValue, oNode.InnerText);
						return false;
					}
				}
				catch (System.Exception e)
				{
					setMessage("1902", "XML解析错误：" + e.Message);
					return false;
				}
			}
			else // 网络问题
			{
				setMessage("1801", "网络忙，请稍候(net error)");
				return false;
			}
		}
		// 选取节点，返回节点Text值
		protected System.String getContent(System.String sNode)
		{
			//  解析XML
			System.String sContent = "";
			try
			{
				// A missing node yields null, and reading InnerText throws, giving error 1803 and
				// an empty result.
				System.Xml.XmlNode oServerNode = m_oServerXML.SelectSingleNode(sNode);
				sContent = oServerNode.InnerText;
			}
			catch
			{
				setMessage("1803", "XML解析错误：缺少节点" + sNode);
			}
			return sContent.Trim();
		}
		// 选取节点，返回节点属性
		protected System.String getAttributes(System.String sNode, System.String sValue)
		{
			//  解析XML
			System.String sContent = "";
			try
			{
				// A missing or non-element node becomes null and sets 1804. An existing element
				// without the attribute returns an empty string with no error.
				System.Xml.XmlElement oServerNode = m_oServerXML.SelectSingleNode(sNode) as System.Xml.XmlElement;
				sContent = oServerNode.GetAttribute(sValue);
			}
			catch
			{
				setMessage("1804", "XML解析错误：缺少属性" + sNode + ":" + sValue);
			}
			return sContent;
		}
		// 节点，返回节点属性
		protected System.String getAttributes(System.Xml.XmlNode oNode, System.String sValue)
		{
			//  解析XML
			System.String sContent = "";
			try
			{
				System.Xml.XmlAttributeCollection list = oNode.Attributes;
				// Later matches overwrite earlier ones. With no match the result is an empty
				// string and no error is set.
				for (int i=0;i<list.Count;i++)
				{
					if (list.Item(i).Name == sValue)
						sContent = list.Item(i).Value;
				}
			}
			catch
			{
				setMessage("1805", "XML解析错误：缺少属性" + sValue);
			}
			return sContent;
		}
		
		//生成数据验证码
		private System.String creatChecksum(System.String sCommand, System.String sParam)
		{
			// MD5 of command, user name and parameters joined with the MD5 of the password. For
			// example, command "check", user "u" and param "p" hash the string "checkup" followed
			// by MD5(password).
			return Function.MD5Encrypt(sCommand + m_sUserName + sParam + Function.MD5Encrypt(m_sLinkPass));
		}
		// 处理错误代码
		protected void setMessage(System.String sCode, System.String sMessage)
		{
			m_sCode = sCode;
			m_sMessage = sMessage;
		}
		// 清空错误代码
		public void cleanMessage()
		{
			m_sCode = "0000";
			m_sMessage = "NO";
		}
		// 判断错误代码
		public bool checkMessage()
		{
			// Any code other than "0000", including codes returned by the server, counts as an
			// error.
			if (m_sCode != "0000")
				return true;
			else
				return false;
		}
		// 返回 (Code)
		public System.String getCode()
		{
			return m_sCode;
		}
		// 返回 (Message)
		public System.String getMessage()
		{
			return m_sMessage;
		}
		// 返回 (PostDebug)
		public System.String getPostDebug()
		{
			return m_sPostDebug;
		}
	}
}
