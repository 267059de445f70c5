/*
 * Tests APIDomain and PostHttp against the registrar server that the shared fixture runs. It
 * covers a wrong agent refused with 8001 and cleared by cleanMessage, and 1801 with the server
 * stopped. It also covers debug text and a dated log file holding request and reply, and a chunked
 * reply read whole from a local listener.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using DevKit.Core;
using Xunit;

namespace DevKit.Core.Tests
{
	// Signing, errors, debug output and the saved debug log.
	[Collection("Registrar")]
	public class BaseTests
	{
		private StubFixture m_oFixture;

		public BaseTests(StubFixture oFixture)
		{
			m_oFixture = oFixture;
		}

		private static APIDomain check(string sName)
		{
			APIDomain o = new APIDomain();
			o.setDomainName(sName);
			o.setEncode("ENG");
			return o;
		}

		[Fact]
		public void RefusalComesBackAndCleanMessageGoesOn()
		{
			APIDomain o = check(StubFixture.unique("agent") + ".com");
			o.setAgent("agent2", "linkpass1");
			Assert.False(o.domainCheck());
			Assert.Equal("8001", o.getCode());
			Assert.Equal("代理帐号不正确", o.getMessage());
			// The error stays recorded on o: even with the right agent the call fails with 8001
			// until cleanMessage clears it.
			o.setAgent("agent1", "linkpass1");
			Assert.False(o.domainCheck());
			Assert.Equal("8001", o.getCode());
			o.cleanMessage();
			Assert.True(o.domainCheck());
			Assert.Equal("OK", o.getMessage());
		}

		[Fact]
		public void NoServerGives1801()
		{
			// Stopping closes the fixture's listener so the call cannot connect; finally starts it
			// again, since the other tests in the collection use the same server.
			m_oFixture.m_oStub.Stop();
			try
			{
				APIDomain o = check("noserver.com");
				Assert.False(o.domainCheck());
				Assert.Equal("1801", o.getCode());
			}
			finally
			{
				m_oFixture.m_oStub.Start();
			}
		}

		[Fact]
		public void DebugOutputHoldsRequestAndReply()
		{
			APIDomain o = check(StubFixture.unique("debug") + ".com");
			o.setPostDebug("true");
			Assert.True(o.domainCheck());
			Assert.Contains("DOMAIN_CHECK", o.getPostDebug());
			// The reply appears XML-escaped inside the debug text.
			Assert.Contains("&lt;status&gt;available&lt;/status&gt;", o.getPostDebug());
		}

		[Fact]
		public void SavedLogHoldsRequestAndReplyAndConsoleStillWorks()
		{
			string sPrefix = Path.Combine(Path.GetTempPath(), StubFixture.unique("devkit") + "-");
			TextWriter oConsole = Console.Out;
			StringWriter oOut = new StringWriter();
			Console.SetOut(oOut);
			try
			{
				APIDomain o = check(StubFixture.unique("log") + ".com");
				o.setSaveDebug(sPrefix);
				Assert.True(o.domainCheck());
				Console.WriteLine("after");
			}
			finally
			{
				Console.SetOut(oConsole);
			}
			// Only the test's own line may reach the captured console, so saving the log writes
			// nothing there.
			Assert.Equal("after" + Environment.NewLine, oOut.ToString());
			// The log file name is the prefix plus today's date and .xml.
			string sLog = File.ReadAllText(sPrefix + DateTime.Now.ToString("yyyy-MM-dd") + ".xml");
			Assert.Contains("<command>", sLog);
			Assert.Contains("DOMAIN_CHECK", sLog);
			Assert.Contains("<status>available</status>", sLog);
		}

		// A reply that arrives in parts, each ending at a line end, is read to its end.
		[Fact]
		public void ReplyInPartsIsReadWhole()
		{
			HttpListener oListener = new HttpListener();
			oListener.Prefixes.Add("http://127.0.0.1:8092/");
			oListener.Start();
			Thread oServer = new Thread(() =>
			{
				HttpListenerContext oContext = oListener.GetContext();
				new StreamReader(oContext.Request.InputStream).ReadToEnd();
				// Chunked sending, with a flush and a pause after each part, makes the reply
				// arrive in three pieces.
				oContext.Response.SendChunked = true;
				foreach (string sPart in new[] { "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n", "<boot>\n", "</boot>\n" })
				{
					byte[] aPart = Encoding.UTF8.GetBytes(sPart);
					oContext.Response.OutputStream.Write(aPart, 0, aPart.Length);
					oContext.Response.OutputStream.Flush();
					Thread.Sleep(200);
				}
				oContext.Response.Close();
			});
			oServer.Start();
			try
			{
				PostHttp oPost = new PostHttp();
				oPost.addFields("<boot/>");
				Assert.True(oPost.postPage("http://127.0.0.1:8092/epp/EPP_API.php"));
				// Each line sent ending in \n is expected back ending in \r\n.
				Assert.Equal("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n<boot>\r\n</boot>\r\n", oPost.getContent());
			}
			finally
			{
				// Waiting for the server thread before closing the listener lets it finish writing
				// the reply.
				oServer.Join();
				oListener.Close();
			}
		}
	}
}
