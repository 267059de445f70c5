/*
 * Unit checks for the static validators and helpers in Function, and for how contact setters
 * record error codes. The validator cases pin edges such as length bounds, letter case and
 * accepted characters. The contact tests show two behaviours: DTODomain refuses bad input and
 * keeps the earlier value, while DTOHost and DTOPost store it and only set a code. getUrl runs
 * inside a separate AppDomain that builds an HttpContext and hands its result back through SetData
 * and GetData.
 */
using System;
using System.IO;
using System.Web;
using DevKit.Core;
using Xunit;

namespace DevKit.Core.Tests
{
	// The checks and helpers in Function, and the contact setters that rest on them.
	public class FunctionTests
	{
		[Fact]
		public void ChecksAcceptAndRefuse()
		{
			Assert.True(Function.checkEmail("a.b-c@mail.example.com"));
			Assert.False(Function.checkEmail("a.b@example"));
			// checkNumber takes digits only within a length range: four digits fit 1..4, five do
			// not, and a letter fails; the empty string passes when the minimum is 0.
			Assert.True(Function.checkNumber("0571", 1, 4));
			Assert.False(Function.checkNumber("05712", 1, 4));
			Assert.False(Function.checkNumber("05a", 1, 4));
			Assert.True(Function.checkNumber("", 0, 5));
			Assert.True(Function.checkLength("ab", 2, 3));
			Assert.False(Function.checkLength("abcd", 2, 3));
			Assert.True(Function.checkDomain("ns1.example.com"));
			// Uppercase letters make checkDomain fail, and so does a name with no dot.
			Assert.False(Function.checkDomain("Example.com"));
			Assert.False(Function.checkDomain("example"));
			Assert.True(Function.checkEnglish("1 Road (A)"));
			Assert.False(Function.checkEnglish("文三路"));
			// checkEnglish refuses an ampersand that checkEnglish2 accepts, together with a
			// semicolon.
			Assert.False(Function.checkEnglish("A&B"));
			Assert.True(Function.checkEnglish2("A&B; Co"));
			Assert.True(Function.checkIP("127.0.0.1"));
			Assert.False(Function.checkIP("127.0.0.x"));
			Assert.False(Function.checkIP("1.1.1"));
		}

		[Fact]
		public void ChecksThrowOnNull()
		{
			Assert.ThrowsAny<ArgumentNullException>(() => Function.checkEmail(null));
			// Null fails differently per check: checkEmail throws an ArgumentNullException type,
			// while checkLength throws NullReferenceException.
			Assert.Throws<NullReferenceException>(() => Function.checkLength(null, 1, 2));
		}

		[Fact]
		public void MD5EncryptGivesLowercaseHex()
		{
			// The expected value is the well-known MD5 digest of "abc", written as 32 lowercase
			// hex digits.
			Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Function.MD5Encrypt("abc"));
		}

		// Under mono a web request switches the process to web configuration, so it runs in its own AppDomain.
		[Fact]
		public void GetUrlReadsTheCurrentRequest()
		{
			// Outside any request HttpContext.Current is null, so getUrl throws before the web
			// domain is created.
			Assert.Throws<NullReferenceException>(() => Function.getUrl());
			AppDomain oDomain = AppDomain.CreateDomain("web", null, AppDomain.CurrentDomain.SetupInformation);
			try
			{
				oDomain.DoCallBack(getUrlInARequest);
				// Only the path of the request URL comes back, without scheme or host.
				Assert.Equal("/reseller/domain.aspx", oDomain.GetData("url"));
			}
			finally
			{
				AppDomain.Unload(oDomain);
			}
		}

		private static void getUrlInARequest()
		{
			// HttpContext.Current is assigned in the child domain only, so the test domain never
			// holds a request; the result crosses back as domain data.
			HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/reseller/domain.aspx", ""),
				new HttpResponse(new StringWriter()));
			AppDomain.CurrentDomain.SetData("url", Function.getUrl());
		}

		[Fact]
		public void DomainContactRefusesAndKeepsTheOldValue()
		{
			DTODomain o = new DTODomain();
			Assert.True(o.setEmail("old@example.com"));
			// A refused setEmail returns false, keeps the earlier address and records its own
			// code, 2921.
			Assert.False(o.setEmail("not-an-email"));
			Assert.Equal("old@example.com", o.getEmail());
			Assert.Equal("2921", o.getCode());
			Assert.False(o.setOrganizationEN("公司"));
			Assert.Equal("2802", o.getCode());
			// setTrade trims the surrounding spaces before storing.
			Assert.True(o.setTrade(" 01 "));
			Assert.Equal("01", o.getTrade());
			Assert.True(o.setPhoneExt(""));
			Assert.False(o.setPostcode("310"));
			Assert.Equal("2809", o.getCode());
		}

		[Fact]
		public void HostAndPostContactsStoreAndOnlyRecord()
		{
			DTOHost oHost = new DTOHost();
			// DTOHost stores even an invalid email and returns true, recording the error code
			// only.
			Assert.True(oHost.setEmail("bad"));
			Assert.Equal("bad", oHost.getEmail());
			Assert.Equal("3810", oHost.getCode());
			DTOPost oPost = new DTOPost();
			Assert.True(oPost.setPostcode("31-00"));
			Assert.Equal("31-00", oPost.getPostcode());
			Assert.Equal("4805", oPost.getCode());
		}

		[Fact]
		public void ContactErrorReachesTheApiObject()
		{
			APIDomain o = new APIDomain();
			// The country error is reported in the API object's code after setContactAsp runs.
			o.oDTODomain.setCountry("CHN");
			o.setContactAsp("ORG");
			Assert.Equal("2808", o.getCode());
			APIHost oHost = new APIHost();
			oHost.oDTOHost.setCity("");
			oHost.setContactAsp();
			Assert.Equal("3803", oHost.getCode());
		}

		// Without a password setXML records 1800 and nothing is sent.
		[Fact]
		public void NoPasswordGives1800AndSendsNothing()
		{
			APIDomain o = new APIDomain();
			// The null second argument leaves the agent with no password.
			o.setAgent("agent1", null);
			o.setPostDebug("true");
			o.setDomainName("nopass.com");
			o.setEncode("ENG");
			Assert.False(o.domainCheck());
			Assert.Equal("1800", o.getCode());
			Assert.Null(o.getPostDebug());
		}
	}
}
