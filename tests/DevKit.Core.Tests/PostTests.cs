/*
 * Integration tests of APIPost, the mail hosting calls, against the registrar stub. post builds a
 * request for a domain with product Pro_POST_64MB, quantity 3, group HZ and one year. open fills a
 * contact and opens the domain. Later tests rebuild the request by domain on a new object, so
 * updates and reads act on stored state.
 */
using System;
using DevKit.Core;
using Xunit;

namespace DevKit.Core.Tests
{
	// Mail hosting through APIPost and the stand-in.
	[Collection("Registrar")]
	public class PostTests
	{
		private static APIPost post(string sDomain)
		{
			APIPost o = new APIPost();
			o.setDomain(sDomain);
			o.setProduct("Pro_POST_64MB");
			o.setQuantity(3);
			o.setGroup("HZ");
			o.setPeriod(1);
			return o;
		}

		private static void fillContact(DTOPost o, string sEmail)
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

		private static string open()
		{
			string sDomain = StubFixture.unique("post") + ".com";
			APIPost o = post(sDomain);
			fillContact(o.oDTOPost, "post@example.com");
			o.setContactAsp();
			Assert.True(o.postNew(), o.getMessage());
			return sDomain;
		}

		[Fact]
		public void CheckThenOpen()
		{
			string sDomain = StubFixture.unique("post") + ".com";
			Assert.True(post(sDomain).postCheck());
			APIPost o = post(sDomain);
			fillContact(o.oDTOPost, "post@example.com");
			o.setContactAsp();
			Assert.True(o.postNew(), o.getMessage());
			// The opening reports back the quantity, the group, a 16-character cipher and an
			// expiry one year out.
			Assert.Equal(3, o.getQuantity());
			Assert.Equal("HZ", o.getGroup());
			Assert.Equal(16, o.getCipher().Length);
			Assert.Equal(StubFixture.years(1), o.getExpirationDate());
			APIPost oTaken = post(sDomain);
			Assert.False(oTaken.postCheck());
			// After opening, the check for the domain fails with 4901.
			Assert.Equal("4901", oTaken.getCode());
		}

		[Fact]
		public void ProductAndQuantityChangeAndRenew()
		{
			string sDomain = open();
			APIPost o = post(sDomain);
			// postUpdate takes the new product and quantity together.
			Assert.True(o.postUpdate("Pro_POST_128MB", 5), o.getMessage());
			Assert.Equal("Pro_POST_128MB", o.getProduct());
			Assert.Equal(5, o.getQuantity());
			o.setPeriod(2);
			Assert.True(o.postRenew(), o.getMessage());
			Assert.Equal(StubFixture.years(3), o.getExpirationDate());
			// The string overload of setQuantity refuses non-digits, returns false and records
			// 4903.
			Assert.False(o.setQuantity("5a"));
			Assert.Equal("4903", o.getCode());
		}

		[Fact]
		public void UpdateOfAnotherProductIsRefused()
		{
			string sDomain = open();
			APIPost o = post(sDomain);
			o.setProduct("Pro_POST_256MB");
			// The request names Pro_POST_256MB, not the open product, so the update is refused
			// with 8006.
			Assert.False(o.postUpdate("Pro_POST_128MB", 5));
			Assert.Equal("8006", o.getCode());
		}

		[Fact]
		public void StatusIsRead()
		{
			string sDomain = open();
			APIPost o = post(sDomain);
			Assert.True(o.postGetStatus(), o.getMessage());
			Assert.Equal("active", o.getStatus());
			// The creation date is today in yyyy-MM-dd form.
			Assert.Equal(StubFixture.years(0), o.getCreationDate());
			APIPost oNever = post(StubFixture.unique("post") + ".com");
			Assert.False(oNever.postGetStatus());
			Assert.Equal("8003", oNever.getCode());
		}

		[Fact]
		public void ContactIsReadAndSet()
		{
			string sDomain = open();
			APIPost o = post(sDomain);
			Assert.True(o.postGetContact(), o.getMessage());
			Assert.Equal("post@example.com", o.getContactInfo().getEmail());
			Assert.Equal("文三路1号", o.getContactInfo().getAddress());
			fillContact(o.oDTOPost, "new@example.com");
			o.setContactAsp();
			Assert.True(o.postSetContact(), o.getMessage());
			APIPost oRead = post(sDomain);
			oRead.postGetContact();
			Assert.Equal("new@example.com", oRead.getContactAsp().getEmail());
			// The contact read back carries code 0000, so the stored values passed the DTO checks.
			Assert.Equal("0000", oRead.getContactAsp().getCode());
		}
	}
}
