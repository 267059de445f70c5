using System;
using System.Configuration;
using DevKit.Core;
using Xunit;

// The tests share one stand-in and the process-wide HttpContext and Console, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DevKit.Core.Tests
{
	// Starts the registrar stand-in in this process at the address of App.config.
	public class StubFixture : IDisposable
	{
		public RegistrarStub.RegistrarStub m_oStub = new RegistrarStub.RegistrarStub(
			ConfigurationManager.AppSettings["DEVKIT_SERVER_URL"], ConfigurationManager.AppSettings["DEVKIT_USRENAME"]);

		public StubFixture()
		{
			m_oStub.Start();
		}

		public void Dispose()
		{
			m_oStub.Stop();
		}

		// A unique name for each test, so that the tests share one stand-in.
		public static string unique(string sPrefix)
		{
			return sPrefix + Guid.NewGuid().ToString("N").Substring(0, 10);
		}

		// Today plus some years, as the stand-in writes dates.
		public static string years(int iYears)
		{
			return DateTime.Today.AddYears(iYears).ToString("yyyy-MM-dd");
		}

		// Fills every part of a domain contact but the phone and fax extensions.
		public static void fillContact(DTODomain o, string sEmail)
		{
			o.setOrganizationZH("示例公司");
			o.setOrganizationEN("Example Co");
			o.setStreetZH("文三路1号");
			o.setStreetEN("1 Wensan Road");
			o.setCityZH("杭州");
			o.setCityEN("Hangzhou");
			o.setProvince("ZJ");
			o.setCountry("CN");
			o.setPostcode("310000");
			o.setNameZH("张三");
			o.setNameEN("Zhang San");
			o.setPhoneRegionCode("86");
			o.setPhoneAreaCode("571");
			o.setPhoneNumber("88888888");
			o.setFaxRegionCode("86");
			o.setFaxAreaCode("571");
			o.setFaxNumber("88888889");
			o.setEmail(sEmail);
			o.setManager("Li Si");
			o.setTrade("01");
			o.setAdditional("");
		}
	}

	[CollectionDefinition("Registrar")]
	public class RegistrarCollection : ICollectionFixture<StubFixture>
	{
	}
}
