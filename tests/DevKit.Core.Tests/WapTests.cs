/*
 * Integration tests of APIWap, covering WAP sites and their plugins, and APIWireless, covering SMS
 * names, against the registrar stub. Each helper builds a request keyed by user name or SMS name,
 * with a product and a one-year period. open creates a WAP site with a partial contact and returns
 * its user name for later requests. Names come from StubFixture.unique, so tests sharing the stub
 * never reuse one.
 */
using System;
using DevKit.Core;
using Xunit;

namespace DevKit.Core.Tests
{
	// WAP sites through APIWap, and SMS names through APIWireless.
	[Collection("Registrar")]
	public class WapTests
	{
		private static APIWap wap(string sUser)
		{
			APIWap o = new APIWap();
			o.setUserName(sUser);
			o.setProduct("WAP_BASIC");
			o.setPeriod(1);
			return o;
		}

		private static string open()
		{
			string sUser = StubFixture.unique("wap");
			APIWap o = wap(sUser);
			o.oDTOWap.setOrganization("示例公司");
			o.oDTOWap.setEmail("wap@example.com");
			// An empty phone region code still lets the site open.
			o.oDTOWap.setPhoneRegionCode("");
			o.setContactAsp();
			Assert.True(o.wapNew(), o.getMessage());
			Assert.Equal(16, o.getCipher().Length);
			Assert.Equal(StubFixture.years(1), o.getExpirationDate());
			return sUser;
		}

		private static APIWireless sms(string sName)
		{
			APIWireless o = new APIWireless();
			o.setSMSName(sName);
			o.setProduct("SMS_STD");
			o.setPeriod(1);
			return o;
		}

		[Fact]
		public void WapCheckThenOpenAndATakenNameIsRefused()
		{
			string sUser = StubFixture.unique("wap");
			Assert.True(wap(sUser).wapCheck());
			APIWap o = wap(sUser);
			o.oDTOWap.setOrganization("示例公司");
			o.setContactAsp();
			Assert.True(o.wapNew(), o.getMessage());
			// The creation date is today.
			Assert.Equal(StubFixture.years(0), o.getCreationDate());
			APIWap oTaken = wap(sUser);
			Assert.False(oTaken.wapCheck());
			// A taken WAP name fails the check with 6901.
			Assert.Equal("6901", oTaken.getCode());
		}

		[Fact]
		public void WapProductChangesAndRenews()
		{
			APIWap o = wap(open());
			o.setProduct("WAP_PRO");
			Assert.True(o.wapUpdate(), o.getMessage());
			o.setPeriod(2);
			Assert.True(o.wapRenew(), o.getMessage());
			Assert.Equal(StubFixture.years(3), o.getExpirationDate());
			// The string overload of setPeriod refuses "2a" with 6905.
			Assert.False(o.setPeriod("2a"));
			Assert.Equal("6905", o.getCode());
			APIWap oNever = wap(StubFixture.unique("wap"));
			Assert.False(oNever.wapRenew());
			// Renewing a site that was never opened fails with 8003.
			Assert.Equal("8003", oNever.getCode());
		}

		[Fact]
		public void PluginOpensAndRenews()
		{
			APIWap o = wap(open());
			o.setPlugin("map");
			o.setPeriod(1);
			Assert.True(o.wapPlugNew(), o.getMessage());
			Assert.Equal("map", o.getPlugin());
			// The plugin's expiry starts one year from today, and a three-year renewal moves it to
			// four.
			Assert.Equal(StubFixture.years(1), o.getExpirationDate());
			o.setPeriod(3);
			Assert.True(o.wapPlugRenew(), o.getMessage());
			Assert.Equal(StubFixture.years(4), o.getExpirationDate());
			// Opening the same plugin twice is refused with 8004.
			Assert.False(o.wapPlugNew());
			Assert.Equal("8004", o.getCode());
		}

		[Fact]
		public void SmsCheckThenOpen()
		{
			string sName = StubFixture.unique("sms");
			Assert.True(sms(sName).smsCheck());
			APIWireless o = sms(sName);
			o.oDTOWireless.setOrganization("示例公司");
			o.oDTOWireless.setPapersNumber("330100000000001");
			o.setContactAsp();
			Assert.True(o.smsNew(), o.getMessage());
			Assert.Equal(StubFixture.years(1), o.getExpirationDate());
			APIWireless oTaken = sms(sName);
			Assert.False(oTaken.smsCheck());
			// A taken SMS name fails the check with 5902.
			Assert.Equal("5902", oTaken.getCode());
		}

		[Fact]
		public void SmsRenewsChargesAndIsRemoved()
		{
			string sName = StubFixture.unique("sms");
			APIWireless o = sms(sName);
			// An empty DTOWireless is enough for smsNew to open the name.
			o.setContactInfo(new DTOWireless());
			Assert.True(o.smsNew(), o.getMessage());
			o.setPeriod(2);
			Assert.True(o.smsRenew(), o.getMessage());
			Assert.Equal(StubFixture.years(3), o.getExpirationDate());
			o.setQuantity(500);
			Assert.True(o.smsCharge(), o.getMessage());
			APIWireless oOther = sms(sName);
			oOther.setProduct("SMS_VIP");
			Assert.False(oOther.smsRemove());
			// A remove request naming another product is refused with 8006; after the real removal
			// the name passes the check again.
			Assert.Equal("8006", oOther.getCode());
			Assert.True(o.smsRemove(), o.getMessage());
			Assert.True(sms(sName).smsCheck());
		}
	}
}
