/*
 * Integration tests that drive APIHost against the registrar stub started by the shared Registrar
 * collection fixture. Helpers build a request, fill a contact and open a site. A separate helper
 * then addresses that site by user name on a fresh object, so each step is checked against what
 * the stub stored, not the opener's fields. Every test takes fresh domain names from
 * StubFixture.unique, so tests sharing the one stub do not collide. Assertions pass getMessage as
 * failure text to show the server's reason.
 */
using System;
using System.Collections;
using DevKit.Core;
using Xunit;

namespace DevKit.Core.Tests
{
	// Web hosting through APIHost and the stand-in.
	[Collection("Registrar")]
	public class HostTests
	{
		/// <summary>
		/// Builds an unsent request with group SH and a one-year period; the bound domains go in as
		/// an ArrayList in the order given.
		/// </summary>
		private static APIHost host(string sProduct, params string[] aBind)
		{
			APIHost o = new APIHost();
			o.setProduct(sProduct);
			o.setGroup("SH");
			o.setPeriod(1);
			o.setBindDomain(new ArrayList(aBind));
			return o;
		}

		private static void fillContact(DTOHost o, string sEmail)
		{
			o.setOrganization("示例公司");
			o.setAddress("文三路1号");
			o.setCity("杭州");
			o.setProvince("ZJ");
			o.setCountry("CN");
			o.setPostcode("310000");
			o.setName("张三");
			o.setPhone("+86-571-88888888");
			o.setFax("+86-571-88888889");
			o.setEmail(sEmail);
		}

		/// <summary>
		/// The contact is filled before setContactAsp, the order every opening in these tests
		/// follows.
		/// </summary>
		private static APIHost open(string sProduct, params string[] aBind)
		{
			APIHost o = host(sProduct, aBind);
			fillContact(o.oDTOHost, "host@example.com");
			o.setContactAsp();
			Assert.True(o.hostNew(), o.getMessage());
			return o;
		}

		// The site opened by open(), on a new object.
		private static APIHost site(APIHost oOpened)
		{
			// Only the product and user name carry over, so later calls identify the site by user
			// name and read server state.
			APIHost o = host(oOpened.getProduct());
			o.setUserName(oOpened.getUserName());
			return o;
		}

		private static string domain()
		{
			return StubFixture.unique("site") + ".com";
		}

		[Fact]
		public void CheckBindingThenOpenASite()
		{
			string sFirst = domain(), sSecond = domain();
			Assert.True(host("PK_A", sFirst, sSecond).hostCheck());
			APIHost o = open("PK_A", sFirst, sSecond);
			Assert.StartsWith("web", o.getUserName());
			Assert.Contains(".sh.", o.getHost());
			// PK_A gives 200 of space and 20 of database space, and the database name is the user
			// name plus _db.
			Assert.Equal(200, o.getSpace());
			Assert.Equal(20, o.getDbspace());
			Assert.Equal(o.getUserName() + "_db", o.getDbname());
			Assert.Equal(StubFixture.years(1), o.getExpirationDate());
			// A new request that shares only the second domain with the open site is refused at
			// check time.
			APIHost oBound = host("PK_A", domain(), sSecond);
			Assert.False(oBound.hostCheck());
			Assert.Equal("3904", oBound.getCode());
		}

		[Fact]
		public void OpeningIsRefusedForAnUnknownProductOrABoundDomain()
		{
			// HOST_9T is not a known product, so hostNew fails with 8007 although setContactAsp
			// ran.
			APIHost o = host("HOST_9T", domain());
			o.setContactAsp();
			Assert.False(o.hostNew());
			Assert.Equal("8007", o.getCode());
			string sBound = domain();
			open("HOST_100M", sBound);
			APIHost oTwice = host("HOST_100M", sBound);
			oTwice.setContactAsp();
			Assert.False(oTwice.hostNew());
			Assert.Equal("8008", oTwice.getCode());
		}

		[Fact]
		public void ProductChangesAndRenews()
		{
			APIHost o = site(open("PK_A", domain()));
			Assert.True(o.hostUpdate("PK_B"), o.getMessage());
			Assert.Equal("PK_B", o.getProduct());
			Assert.Equal(500, o.getSpace());
			Assert.Equal(100, o.getDbspace());
			o.setPeriod(2);
			Assert.True(o.hostRenew(), o.getMessage());
			// Renewing two years after a one-year opening moves expiry to today plus three.
			Assert.Equal(StubFixture.years(3), o.getExpirationDate());
			APIHost oStale = site(o);
			oStale.setProduct("PK_A");
			// oStale claims PK_A while the site now holds PK_B, so the update is refused with
			// 8006.
			Assert.False(oStale.hostUpdate("HOST_300M"));
			Assert.Equal("8006", oStale.getCode());
		}

		[Fact]
		public void ExtraSpaceAndDatabaseAreAddedAndRenewed()
		{
			APIHost o = site(open("HOST_300M"));
			// With no extra space bought, hostSpaceRenew fails; cleanMessage clears that error
			// before the next call.
			Assert.False(o.hostSpaceRenew());
			Assert.Equal("8003", o.getCode());
			o.cleanMessage();
			o.setSpaceEx(50);
			Assert.True(o.hostAddSpace(), o.getMessage());
			// Adding 50 of extra space to HOST_300M gives 350, a base of 300; adding 10 of extra
			// database space below gives 60, a base of 50.
			Assert.Equal(350, o.getSpace());
			o.setDbspaceEx(10);
			Assert.True(o.hostAddDataBase(), o.getMessage());
			Assert.Equal(60, o.getDbspace());
			APIHost oStatus = site(o);
			Assert.True(oStatus.hostGetStatus(), oStatus.getMessage());
			Assert.Equal(350, oStatus.getSpace());
			Assert.Equal(50, oStatus.getSpaceEx());
			Assert.Equal(10, oStatus.getDbspaceEx());
			o.setPeriod(2);
			Assert.True(o.hostSpaceRenew(), o.getMessage());
			Assert.Equal(StubFixture.years(3), o.getExpirationDate());
			o.setPeriod(1);
			Assert.True(o.hostDataBaseRenew(), o.getMessage());
			// The one-year database renewal reports today plus two, so it is counted apart from
			// the three years the space renewal reported.
			Assert.Equal(StubFixture.years(2), o.getExpirationDate());
		}

		[Fact]
		public void DomainsAreBoundAndUnbound()
		{
			string sFirst = domain(), sSecond = domain(), sThird = domain();
			APIHost oOpened = open("PK_A", sFirst);
			APIHost o = site(oOpened);
			o.setBindDomain(new ArrayList { sSecond, sThird });
			Assert.True(o.hostBindAdd(), o.getMessage());
			APIHost oStatus = site(oOpened);
			oStatus.hostGetStatus();
			// The opening domain is listed first, then the added ones in the order given.
			Assert.Equal(new ArrayList { sFirst, sSecond, sThird }, oStatus.getBindDomain());
			APIHost oDelete = site(oOpened);
			oDelete.setBindDomain(new ArrayList { sFirst, sThird });
			Assert.True(oDelete.hostBindDelete(), oDelete.getMessage());
			oStatus = site(oOpened);
			oStatus.hostGetStatus();
			Assert.Equal(new ArrayList { sSecond }, oStatus.getBindDomain());

			// A domain already bound to another site cannot be added; the code matches the 8008
			// that hostNew gives for a bound domain.
			APIHost oOther = site(open("PK_A", domain()));
			oOther.setBindDomain(new ArrayList { sSecond });
			Assert.False(oOther.hostBindAdd());
			Assert.Equal("8008", oOther.getCode());
		}

		[Fact]
		public void StatusAndContactAreReadAndSet()
		{
			string sDomain = domain();
			APIHost oOpened = open("PK_A", sDomain);
			APIHost o = site(oOpened);
			Assert.True(o.hostGetStatus(), o.getMessage());
			Assert.Equal("active", o.getStatus());
			// The cipher and host read by status match those returned at opening.
			Assert.Equal(oOpened.getCipher(), o.getCipher());
			Assert.Equal(oOpened.getHost(), o.getHost());
			Assert.True(o.hostGetContact(), o.getMessage());
			// After hostGetContact the stored contact is readable through both getContactInfo and
			// getContactAsp.
			Assert.Equal("host@example.com", o.getContactInfo().getEmail());
			fillContact(o.oDTOHost, "new@example.com");
			o.setContactAsp();
			Assert.True(o.hostSetContact(), o.getMessage());
			APIHost oRead = site(oOpened);
			oRead.hostGetContact();
			Assert.Equal("new@example.com", oRead.getContactAsp().getEmail());
			Assert.Equal("文三路1号", oRead.getContactAsp().getAddress());
		}
	}
}
