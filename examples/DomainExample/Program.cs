/*
 * Takes each command-line argument as a domain name and checks it with APIDomain. When the check
 * succeeds, it registers the name for one year with ORG and ADM contacts and two name servers,
 * then prints the cipher and dates. A failed check or registration prints the code and message
 * instead.
 */
using System;
using DevKit.Core;

namespace DomainExample
{
	// DevKit.Core 示例：对命令行给出的每个域名查询可否注册；可以注册就注册一年，
	// 打印密码与注册、到期日期；否则打印服务器的回答。
	public class Program
	{
		public static void Main(string[] args)
		{
			foreach (string sName in args)
			{
				APIDomain oDomain = new APIDomain();
				oDomain.setDomainName(sName);
				oDomain.setDomainComplex(sName);
				oDomain.setEncode("ENG");
				if (oDomain.domainCheck())
				{
					oDomain.setPeriod(1);
					// The same oDTODomain is filled twice, each fill just before the setContactAsp
					// call that files it: ORG first, then ADM with its own email.
					fillContact(oDomain.oDTODomain, "org@example.com");
					oDomain.setContactAsp("ORG");
					fillContact(oDomain.oDTODomain, "admin@example.com");
					oDomain.setContactAsp("ADM");
					oDomain.setNameServer("ns1.example.net");
					oDomain.setNameServer("ns2.example.net");
					if (oDomain.domainNew())
					{
						Console.WriteLine(sName + " 注册成功: cipher " + oDomain.getCipher() + ", creationdate "
							+ oDomain.getCreationDate() + ", expirationdate " + oDomain.getExpirationDate());
						// continue skips the failure line below, which otherwise reports why the
						// check or the registration failed.
						continue;
					}
				}
				Console.WriteLine(sName + ": " + oDomain.getCode() + " " + oDomain.getMessage());
			}
		}

		private static void fillContact(DTODomain oContact, string sEmail)
		{
			oContact.setOrganizationZH("示例公司");
			oContact.setOrganizationEN("Example Co");
			oContact.setStreetZH("文三路1号");
			oContact.setStreetEN("1 Wensan Road");
			oContact.setCityZH("杭州");
			oContact.setCityEN("Hangzhou");
			oContact.setProvince("ZJ");
			oContact.setCountry("CN");
			oContact.setPostcode("310000");
			oContact.setNameZH("张三");
			oContact.setNameEN("Zhang San");
			oContact.setPhoneRegionCode("86");
			oContact.setPhoneAreaCode("571");
			oContact.setPhoneNumber("88888888");
			oContact.setFaxRegionCode("86");
			oContact.setFaxAreaCode("571");
			oContact.setFaxNumber("88888889");
			oContact.setEmail(sEmail);
			oContact.setManager("Li Si");
			oContact.setTrade("01");
			oContact.setAdditional("");
		}
	}
}
