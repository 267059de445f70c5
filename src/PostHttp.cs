/*
 * Sends a stored text body to a URL as an HTTP POST and keeps the reply as text. addFields sets
 * the body, and postPage sends it. postPage encodes the body as UTF-8, writes it, reads the reply
 * line by line and stores it for getContent and getGBKContent. When m_bShowDebug is "true", debug
 * messages collect as HTML in m_sResult. When a path prefix is set, saveDebug appends the request
 * and reply to a daily log file. All state lives in instance fields that each call overwrites, so
 * one instance holds one exchange at a time.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Web;

namespace DevKit.Core
{
	public class PostHttp
	{
		#region (变量)class var
		//定义是否输出Debug信息
		public string m_bShowDebug;
		//日志文件保存路径前缀（为空则不保存）
		public string m_bSaveDebug;

		//定义服务器URL地址
		private string m_sServerUrl;
		//输入的xml文档
		private string m_sXmlContent;
		//返回的xml文档
		private string m_sXmlReturn;

		//记录执行的状态信息
		public string m_sResult;
		#endregion

		#region (构造函数)constructor
		//构造函数
		public PostHttp()
		{}
		#endregion

		#region (标准公共支持函数)in class call function
		//设置要发送的XML文档
		public bool addFields(string sXmlContent)
		{
			m_sXmlContent=sXmlContent;

			return true;
		}
		//向指定的服务器URL发送数据
		public bool postPage(string sServerUrl)
		{
			m_sServerUrl = sServerUrl;

			Encoding encoding = Encoding.GetEncoding("UTF-8");
			// The body goes out as UTF-8 bytes, and ContentLength counts bytes, not characters;
			// for example, two Chinese characters give a length of 6.
			byte[] byteArray = encoding.GetBytes(m_sXmlContent);

			HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(m_sServerUrl);

			webRequest.Method = "POST"; 
			webRequest.ContentType = "application/x-www-form-urlencoded"; 
			webRequest.ContentLength = byteArray.Length;

			//Debug信息...
			showDebug("PostHttp::开始解析远程URL:"+m_sServerUrl,"0");

			try
			{
			// GetRequestStream opens the connection, so failures from here on land in the catch
			// and make postPage return false. That includes HTTP error statuses raised by
			// GetResponse.
			Stream newStream = webRequest.GetRequestStream ();
			newStream.Write (byteArray, 0, byteArray.Length);
			newStream.Close();

			//Debug信息...
			showDebug("PostHttp::成功向远程URL发送数据:",m_sXmlContent.Replace(">",">\n"));

			HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
				Stream s = webResponse.GetResponseStream();
				
				//按UTF-8读取返回内容
				StreamReader sr = new StreamReader(s,encoding);
				StringBuilder strBuilder = new StringBuilder();

				// Read to the end of the stream. Each line is re-joined with "\r\n", so
				// the stored reply always ends with "\r\n" whatever line breaks the server sent.
				string sLine;
				while (null != (sLine = sr.ReadLine()))
				{
					strBuilder.Append(sLine+"\r\n");
				}
				sr.Close();
				webResponse.Close();
				m_sXmlReturn=strBuilder.ToString();
				//Debug信息...
				showDebug("PostHttp::成功从远程URL接收数据:",m_sXmlReturn);

				//保存Debug日志
				saveDebug();

				return true;
			}
			catch (Exception e)
			{
				// An HTTP error status comes with a response of its own; it is closed as well.
				WebException oWebError = e as WebException;
				if (oWebError != null && oWebError.Response != null) oWebError.Response.Close();
				//Debug信息...
				showDebug("PostHttp::连接失败！","1");
				return false;
			}
		}
		//取得返回的XML文档
		public string getContent()
		{
			// After a failed post this still holds the previous reply, or null if none was ever
			// received, because the catch never resets it.
			return m_sXmlReturn;
		}
		//取得返回的XML文档
		public string getGBKContent()
		{
			// Returns the same string as getContent; no re-encoding happens.
			return m_sXmlReturn;
		}
		#endregion

		#region (内部函数)
		//显示标准Debug风格信息
		public void showDebug(string sMessager,string sCode)
		{
			// Only the exact string "true" turns output on; null or "True" leaves it off.
			// Appending to a null m_sResult works because string concatenation treats null as
			// empty.
			if(m_bShowDebug!="true") return;

			if(sCode=="1") m_sResult+="<blockquote><font face=arial size=2 color=red>\n";
			else m_sResult+="<blockquote><font face=arial size=2 color=green>\n";
			
			m_sResult+="<b>PostHttp Debug --</b>\n";
			m_sResult+="["+"<font color=000077>"+sMessager+"</font>]<br>\n";

			// A code of "1" gives red and "0" gives green with no body. Any other code is shown as
			// escaped text in a table under a green heading; for example, "<a>" becomes
			// "&lt;a&gt;".
			if(sCode!="0" && sCode!="1")
			{
				m_sResult+="<table cellpadding=5 cellspacing=1 bgcolor=555555><tr bgcolor=eeeeee><td nowrap valign=bottom>";
				sCode=sCode.Replace(">","&gt;");
				sCode=sCode.Replace("<","&lt;");
				sCode=sCode.Replace("\n","<br>");
				m_sResult+=sCode;
				m_sResult+="</td></tr></table>";
			}
			m_sResult+="</font></blockquote>\n";
		}
		public void saveDebug()
		{
			if(string.IsNullOrEmpty(m_bSaveDebug))return;

			// The file name is the prefix plus the yyyy-MM-dd date plus ".xml", so all posts of
			// one day append to the same file.
			string dataName = DateTime.Now.ToString("yyyy-MM-dd");
			string dataString = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

			FileStream fileStream;   //log-stream
			StreamWriter streamWriter; //log-writer

			try
			{
				fileStream = new FileStream(m_bSaveDebug+dataName+".xml", FileMode.Append);
				streamWriter = new StreamWriter(fileStream);

				// Console output of the whole process goes to this log file until the log is
				// written; then the console gets its own writer back.
				TextWriter oConsole = Console.Out;
				Console.SetOut(streamWriter);   //用StreamWrite来作为控制台的输出源
				Console.WriteLine("--------time:"+dataString+"-----------------------------------------------");

				Console.WriteLine("server:"+m_sServerUrl);
				try
				{
					// Outside a web request this throws, the exception is swallowed, and the local
					// line is left out.
					Console.WriteLine("local:"+System.Web.HttpContext.Current.Request.ServerVariables["SERVER_NAME"].ToString()+System.Web.HttpContext.Current.Request.Url.PathAndQuery);
				}
				catch{}
				Console.WriteLine("------");
				// This rewrites the stored body itself, so a later postPage without a new
				// addFields sends the line-broken text.
				m_sXmlContent=m_sXmlContent.Replace(">",">\r\n");
				Console.WriteLine(m_sXmlContent);
				Console.WriteLine("------");
				Console.WriteLine(m_sXmlReturn);
				Console.WriteLine("------------------------------------------------------------------------------");
				Console.WriteLine("");
				streamWriter.Close();
				Console.SetOut(oConsole);
			}
			catch
			{
				// A failure to open or write the log is reported as a red debug message instead of
				// being thrown.
				showDebug("PostHttp::无法写入日志文件！","1");
			}
		}

		#endregion
	}
}
