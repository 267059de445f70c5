/*
 * Integration tests of APIMydns against the registrar stub: opening a MyDNS service for a domain
 * and managing its cipher, sub-domain, MX and URL records. mydnsNew must run for a domain before
 * any record call; otherwise the calls fail with 8003. The record helper builds one request per
 * call, and row re-reads the list through mydnsSubList on a fresh object, so each check sees what
 * the stub stored. Rows are matched by name and type together, which separates an A row from an MX
 * or URL row.
 */
using System.Collections;
using DevKit.Core;
using Xunit;

namespace DevKit.Core.Tests
{
	// MyDNS through APIMydns and the stand-in.
	[Collection("Registrar")]
	public class MyDnsTests
	{
		private static APIMydns mydns(string sDomain)
		{
			APIMydns o = new APIMydns();
			o.setDomainName(sDomain);
			return o;
		}

		/// <summary>
		/// Opens a fresh service and returns its domain so further requests can be built on it.
		/// </summary>
		private static string open()
		{
			string sDomain = StubFixture.unique("mydns") + ".com";
			APIMydns o = mydns(sDomain);
			Assert.True(o.mydnsNew(), o.getMessage());
			return sDomain;
		}

		private static APIMydns record(string sDomain, string sSub, string sType, string sData)
		{
			APIMydns o = mydns(sDomain);
			o.setDomainSub(sSub);
			o.setPointType(sType);
			o.setPointData(sData);
			return o;
		}

		// The rows of mydnsSubList, read on a new object, with the one named.
		private static Hashtable row(string sDomain, string sName, string sType, out ArrayList aRows)
		{
			// The list call is asserted to succeed, so a null result from row means the record is
			// absent, not that the read failed.
			APIMydns o = mydns(sDomain);
			aRows = o.mydnsSubList();
			Assert.Equal("0000", o.getCode());
			// The first row whose name and type both match is returned; rows are Hashtables keyed
			// name, type, data and aux.
			foreach (Hashtable h in aRows) if ((string)h["name"] == sName && (string)h["type"] == sType) return h;
			return null;
		}

		private static Hashtable row(string sDomain, string sName, string sType)
		{
			ArrayList aRows;
			return row(sDomain, sName, sType, out aRows);
		}

		[Fact]
		public void CheckThenOpen()
		{
			string sDomain = StubFixture.unique("mydns") + ".com";
			Assert.True(mydns(sDomain).mydnsCheck());
			APIMydns o = mydns(sDomain);
			Assert.True(o.mydnsNew(), o.getMessage());
			// The cipher returned on opening is 16 characters long.
			Assert.Equal(16, o.getCipher().Length);
			APIMydns oTaken = mydns(sDomain);
			Assert.False(oTaken.mydnsCheck());
			// Once the domain is open, the check fails with 7903 and a second mydnsNew is refused.
			Assert.Equal("7903", oTaken.getCode());
			Assert.False(mydns(sDomain).mydnsNew());
		}

		[Fact]
		public void CipherIsReadAndSet()
		{
			string sDomain = StubFixture.unique("mydns") + ".com";
			APIMydns o = mydns(sDomain);
			o.mydnsNew();
			APIMydns oGet = mydns(sDomain);
			Assert.True(oGet.mydnsGetCipher(), oGet.getMessage());
			Assert.Equal(o.getCipher(), oGet.getCipher());
			oGet.setCipher("Cipher2");
			Assert.True(oGet.mydnsSetCipher(), oGet.getMessage());
			APIMydns oRead = mydns(sDomain);
			oRead.mydnsGetCipher();
			// The cipher set above is read back on a new object, so the stub stored it.
			Assert.Equal("Cipher2", oRead.getCipher());
		}

		[Fact]
		public void ServiceNeverOpenedIsRefused()
		{
			APIMydns o = record(StubFixture.unique("mydns") + ".com", "www", "A", "192.0.2.1");
			Assert.False(o.mydnsSubAdd());
			Assert.Equal("8003", o.getCode());
		}

		[Fact]
		public void SubRecordsAreAddedSetRemovedAndListed()
		{
			string sDomain = open();
			APIMydns o = record(sDomain, "www", "A", "192.0.2.1");
			Assert.True(o.mydnsSubAdd(), o.getMessage());
			Assert.True(record(sDomain, "ftp", "CNAME", "www." + sDomain).mydnsSubAdd());
			// The type is given in lower case, yet the call finds the A record made above and
			// replaces its data.
			APIMydns oSet = record(sDomain, "www", "a", "192.0.2.9");
			Assert.True(oSet.mydnsSubSet(), oSet.getMessage());
			Assert.Equal("192.0.2.9", oSet.getPointData());
			APIMydns oMail = mydns(sDomain);
			oMail.setDomainSub("mail");
			oMail.setPointData("mx." + sDomain);
			oMail.setMailAux("10");
			Assert.True(oMail.mydnsMailAdd(), oMail.getMessage());
			// The row is stored with type URL despite the A type given, as the later lookups show.
			APIMydns oUrl = record(sDomain, "go", "A", "http://www.example.com/");
			Assert.True(oUrl.mydnsUrlAdd(), oUrl.getMessage());

			// Mail rows come first, then the sub-domain rows, then the URL rows.
			ArrayList aRows;
			Hashtable h = row(sDomain, "www", "A", out aRows);
			// Four rows: MX, A, CNAME and URL, with MX first and URL last.
			Assert.Equal(4, aRows.Count);
			Assert.Equal("192.0.2.9", h["data"]);
			// The A row holds aux as the integer 0, while the MX row holds the string it was
			// given.
			Assert.Equal(0, h["aux"]);
			Assert.Equal("MX", ((Hashtable)aRows[0])["type"]);
			Assert.Equal("URL", ((Hashtable)aRows[3])["type"]);
			APIMydns oList = mydns(sDomain);
			oList.mydnsSubList();
			// Listing twice on one object still gives four rows, so a repeated list does not add
			// to the earlier result.
			Assert.Equal(4, oList.mydnsSubList().Count);

			Assert.True(record(sDomain, "ftp", "CNAME", "www." + sDomain).mydnsSubRemove());
			Assert.Null(row(sDomain, "ftp", "CNAME"));
			APIMydns oTwice = record(sDomain, "www", "A", "192.0.2.1");
			// A second A record with the same name is refused with 8004; setting a name and type
			// pair that does not exist fails with 8003.
			Assert.False(oTwice.mydnsSubAdd());
			Assert.Equal("8004", oTwice.getCode());
			APIMydns oMissing = record(sDomain, "mail", "A", "192.0.2.1");
			Assert.False(oMissing.mydnsSubSet());
			Assert.Equal("8003", oMissing.getCode());
		}

		[Fact]
		public void MailRecordsAreAddedSetAndRemoved()
		{
			string sDomain = open();
			APIMydns o = mydns(sDomain);
			o.setDomainSub("mail");
			o.setPointData("mx1." + sDomain);
			o.setMailAux("10");
			Assert.True(o.mydnsMailAdd(), o.getMessage());
			// mydnsMailAdd sets the point type to MX on the object.
			Assert.Equal("MX", o.getPointType());
			Hashtable h = row(sDomain, "mail", "MX");
			Assert.Equal("mx1." + sDomain, h["data"]);
			Assert.Equal("10", h["aux"]);
			o.setPointData("mx2." + sDomain);
			o.setMailAux("20");
			// The same object is reused, so its sub-domain and MX type select the row to change.
			Assert.True(o.mydnsMailSet(), o.getMessage());
			h = row(sDomain, "mail", "MX");
			Assert.Equal("mx2." + sDomain, h["data"]);
			Assert.Equal("20", h["aux"]);
			Assert.True(o.mydnsMailRemove(), o.getMessage());
			Assert.Null(row(sDomain, "mail", "MX"));
		}

		[Fact]
		public void UrlRecordsAreAddedSetAndRemoved()
		{
			string sDomain = open();
			APIMydns o = record(sDomain, "go", "A", "http://www.example.com/a");
			Assert.True(o.mydnsUrlAdd(), o.getMessage());
			Assert.Equal("URL", o.getPointType());
			Assert.Equal("http://www.example.com/a", row(sDomain, "go", "URL")["data"]);
			o.setPointData("http://www.example.com/b");
			Assert.True(o.mydnsUrlSet(), o.getMessage());
			Assert.Equal("http://www.example.com/b", row(sDomain, "go", "URL")["data"]);
			Assert.True(o.mydnsUrlRemove(), o.getMessage());
			Assert.Null(row(sDomain, "go", "URL"));
		}
	}
}
