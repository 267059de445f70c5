/*
 * Runs each domain command of APIDomain against the fixture's registrar server, each test on a
 * name built by StubFixture.unique. Helpers build an APIDomain for a name, register it with ORG
 * and ADM contacts and two name servers, or read its status. Tests then compare what a later read
 * returns with what was sent.
 */
using System;
using System.Collections;
using DevKit.Core;
using Xunit;

namespace DevKit.Core.Tests
{
	// The domain operations through APIDomain and the stand-in.
	[Collection("Registrar")]
	public class DomainTests
	{
		private static APIDomain domain(string sName)
		{
			APIDomain o = new APIDomain();
			o.setDomainName(sName);
			o.setEncode("ENG");
			return o;
		}

		// Registers a new domain as a caller does: ORG and ADM contacts through oDTODomain, two name servers.
		private static APIDomain register(string sName)
		{
			APIDomain o = domain(sName);
			o.setDomainComplex(sName);
			o.setPeriod(1);
			StubFixture.fillContact(o.oDTODomain, "org@example.com");
			o.setContactAsp("ORG");
			StubFixture.fillContact(o.oDTODomain, "adm@example.com");
			o.setContactAsp("ADM");
			o.setNameServer("ns1.example.net");
			o.setNameServer("ns2.example.net");
			// The server's message is the assertion text, so a failed registration shows why.
			Assert.True(o.domainNew(), o.getMessage());
			return o;
		}

		private static APIDomain status(string sName)
		{
			APIDomain o = domain(sName);
			Assert.True(o.domainGetStatus(), o.getMessage());
			return o;
		}

		[Fact]
		public void CheckTellsFreeFromRegistered()
		{
			string sName = StubFixture.unique("check") + ".com";
			Assert.True(domain(sName).domainCheck());
			register(sName);
			APIDomain o = domain(sName);
			Assert.False(o.domainCheck());
			// The server answers a registered name with code 0000 and status registered; the test
			// expects domainCheck to turn that into false with 2901.
			Assert.Equal("2901", o.getCode());
		}

		[Fact]
		public void RegisterReturnsCipherAndDates()
		{
			string sName = StubFixture.unique("new") + ".com";
			APIDomain o = register(sName);
			// The server builds the cipher from 16 random bytes, one character each, so it is 16
			// characters long.
			Assert.Equal(16, o.getCipher().Length);
			Assert.Equal(StubFixture.years(0), o.getCreationDate());
			Assert.Equal(StubFixture.years(1), o.getExpirationDate());
			APIDomain oStatus = status(sName);
			Assert.Equal(new ArrayList { "ns1.example.net", "ns2.example.net" }, oStatus.getNameServer());
			// A status read through a new object returns the same cipher, and the name servers in
			// the order they were set.
			Assert.Equal(o.getCipher(), oStatus.getCipher());
		}

		[Fact]
		public void RegisteringARegisteredDomainIsRefusedAndCleanMessageGoesOn()
		{
			string sName = StubFixture.unique("twice") + ".com";
			register(sName);
			APIDomain o = domain(sName);
			StubFixture.fillContact(o.oDTODomain, "org@example.com");
			o.setContactAsp("ORG");
			StubFixture.fillContact(o.oDTODomain, "adm@example.com");
			o.setContactAsp("ADM");
			Assert.False(o.domainNew());
			// 8004, with the name in the message, is the server's answer for a record that already
			// exists.
			Assert.Equal("8004", o.getCode());
			Assert.Contains(sName, o.getMessage());
			// The refusal stays on o, so even a status read fails until cleanMessage.
			Assert.False(o.domainGetStatus());
			o.cleanMessage();
			Assert.True(o.domainGetStatus());
		}

		[Fact]
		public void RenewAddsYears()
		{
			string sName = StubFixture.unique("renew") + ".com";
			register(sName);
			APIDomain o = domain(sName);
			o.setPeriod(2);
			Assert.True(o.domainRenew(), o.getMessage());
			// The renewal adds period years to the stored expiration, not to today: one year from
			// registration plus two gives three.
			Assert.Equal(StubFixture.years(3), o.getExpirationDate());
		}

		[Fact]
		public void RemoveFreesTheName()
		{
			string sName = StubFixture.unique("remove") + ".com";
			register(sName);
			// Removal deletes the record, so the name checks free again and a second removal finds
			// nothing, giving 8003.
			Assert.True(domain(sName).domainRemove());
			Assert.True(domain(sName).domainCheck());
			APIDomain o = domain(sName);
			Assert.False(o.domainRemove());
			Assert.Equal("8003", o.getCode());
		}

		[Fact]
		public void StatusIsSetAndRead()
		{
			string sName = StubFixture.unique("status") + ".com";
			register(sName);
			APIDomain o = domain(sName);
			o.setStatus("client", "clientHold");
			o.setStatus("client", "clientTransferProhibited");
			Assert.True(o.domainSetStatus(), o.getMessage());
			ArrayList aStatus = status(sName).getStatus();
			Assert.Equal(2, aStatus.Count);
			// Statuses come back in the order they were set, so index 1 is the second one.
			Assert.Equal("client", ((Hashtable)aStatus[1])["tag"]);
			Assert.Equal("clientTransferProhibited", ((Hashtable)aStatus[1])["value"]);
		}

		[Fact]
		public void ContactsAreSetAndRead()
		{
			string sName = StubFixture.unique("contact") + ".com";
			register(sName);
			APIDomain o = domain(sName);
			StubFixture.fillContact(o.oDTODomain, "org2@example.com");
			o.setContactAsp("ORG");
			StubFixture.fillContact(o.oDTODomain, "adm2@example.com");
			// Set after the fill and before setContactAsp("ADM"), so only the ADM contact carries
			// the extension.
			o.oDTODomain.setPhoneExt("123");
			o.setContactAsp("ADM");
			// The server replaces stored contacts tag by tag, so ORG and ADM remain two contacts,
			// not four.
			Assert.True(o.domainSetContact(), o.getMessage());
			APIDomain oRead = domain(sName);
			Assert.True(oRead.domainGetContact(), oRead.getMessage());
			Assert.Equal("0000", oRead.getCode());
			Assert.Equal(2, oRead.getDomainContact().Count);
			Assert.Equal("org2@example.com", oRead.getContactAsp("ORG").getEmail());
			Assert.Equal("123", oRead.getDomainContact("ADM").getPhoneExt());
			Assert.Equal("", oRead.getDomainContact("ORG").getFaxExt());
			Assert.Equal("示例公司", oRead.getDomainContact("ADM").getOrganizationZH());
		}

		[Fact]
		public void NameServersAreUpdatedAndDeclared()
		{
			string sName = StubFixture.unique("dns") + ".com";
			register(sName);
			APIDomain o = domain(sName);
			o.setNameServer(new ArrayList { "dns1.example.org", "dns2.example.org", "dns3.example.org" });
			// The update replaces the whole stored list: all three new servers come back and
			// neither old one does.
			Assert.True(o.domainDnsUpdate(), o.getMessage());
			Assert.Equal(new ArrayList { "dns1.example.org", "dns2.example.org", "dns3.example.org" }, status(sName).getNameServer());

			string sServer = "ns." + sName;
			APIDomain oDeclare = new APIDomain();
			oDeclare.setNameServer(sServer);
			oDeclare.setRegistrar("ICANN");
			Assert.True(oDeclare.domainDnsDeclare(), oDeclare.getMessage());
			Assert.Equal("ICANN", oDeclare.getRegistrar());
			APIDomain oTwice = new APIDomain();
			oTwice.setNameServer(sServer);
			oTwice.setRegistrar("CNNIC");
			// Declaring the same server again is refused with 8004 even with another registrar,
			// because declarations are kept by server name only.
			Assert.False(oTwice.domainDnsDeclare());
			Assert.Equal("8004", oTwice.getCode());
		}

		[Fact]
		public void ChildHostIsAddedUpdatedAndRemoved()
		{
			string sName = StubFixture.unique("host") + ".com";
			register(sName);
			APIDomain o = domain(sName);
			o.setHost("10.0.0.1", "ns1." + sName);
			Assert.True(o.domainHostNew(), o.getMessage());
			APIDomain oSecond = domain(sName);
			oSecond.setHost("10.0.0.2", "ns2." + sName);
			Assert.True(oSecond.domainHostNew(), oSecond.getMessage());
			APIDomain oUpdate = domain(sName);
			oUpdate.setHost("10.0.0.9", "ns1." + sName);
			// The update changes the address of the existing ns1 host in place, so the list keeps
			// two hosts with ns1 first.
			Assert.True(oUpdate.domainHostUpdate(), oUpdate.getMessage());
			ArrayList aHost = status(sName).getHost();
			Assert.Equal(2, aHost.Count);
			Assert.Equal("10.0.0.9", ((Hashtable)aHost[0])["ip"]);
			Assert.Equal("ns2." + sName, ((Hashtable)aHost[1])["name"]);

			APIDomain oRemove = domain(sName);
			oRemove.setHost("ns1." + sName);
			Assert.True(oRemove.domainHostRemove(), oRemove.getMessage());
			// The reply to the removal still carries the address the removed host had.
			Assert.Equal("10.0.0.9", ((Hashtable)oRemove.getHost()[1])["ip"]);
			Assert.Single(status(sName).getHost());
			// The host is gone, so removing it again gives 8003.
			Assert.False(oRemove.domainHostRemove());
			Assert.Equal("8003", oRemove.getCode());
		}

		[Fact]
		public void TransferIsCheckedThenSubmitted()
		{
			string sName = StubFixture.unique("transfer") + ".org";
			string sCipher = register(sName).getCipher();
			APIDomain o = domain(sName);
			Assert.True(o.domainTransferCheck(), o.getMessage());
			// The server picks the registrar by suffix: .org gives PIR, .cn gives CNNIC, anything
			// else ICANN.
			Assert.Equal("PIR", o.getRegistrar());
			Assert.Equal("adm@example.com", o.getDomainContact("ADM").getEmail());
			Assert.Equal(2, o.getNameServer().Count);
			o.setCipher(sCipher);
			o.setPeriod(1);
			StubFixture.fillContact(o.oDTODomain, "neworg@example.com");
			o.setContactAsp("ORG");
			StubFixture.fillContact(o.oDTODomain, "newadm@example.com");
			o.setContactAsp("ADM");
			// The submit succeeds only when the cipher sent equals the stored one; the new
			// contacts then replace the old ones by tag.
			Assert.True(o.domainTransferSubmit("http://reseller.example/back"), o.getMessage());
			APIDomain oRead = domain(sName);
			Assert.True(oRead.domainGetContact());
			Assert.Equal("newadm@example.com", oRead.getDomainContact("ADM").getEmail());

			APIDomain oFree = domain(StubFixture.unique("transfer") + ".com");
			// A name not registered is answered with status unavailable; the test expects that to
			// fail with 2901.
			Assert.False(oFree.domainTransferCheck());
			Assert.Equal("2901", oFree.getCode());
		}

		[Fact]
		public void TransferWithAWrongCipherIsRefused()
		{
			string sName = StubFixture.unique("transfer") + ".cn";
			register(sName);
			APIDomain o = domain(sName);
			Assert.True(o.domainTransferCheck());
			Assert.Equal("CNNIC", o.getDomainContact("ADM").getOrganizationZH());
			o.setCipher("wrong");
			StubFixture.fillContact(o.oDTODomain, "org@example.com");
			o.setContactAsp("ORG");
			Assert.False(o.domainTransferSubmit("http://reseller.example/back"));
			// 8005 is the server's answer when the cipher sent does not match the stored one.
			Assert.Equal("8005", o.getCode());
		}

		[Fact]
		public void CipherIsChanged()
		{
			string sName = StubFixture.unique("cipher") + ".com";
			APIDomain o = register(sName);
			Assert.True(o.domainSetCipher("NewCipher1"), o.getMessage());
			Assert.Equal("NewCipher1", status(sName).getCipher());
			// The stored cipher is now NewCipher1, and a second change through o is expected to be
			// refused with 8005.
			Assert.False(o.domainSetCipher("NewCipher2"));
			Assert.Equal("8005", o.getCode());
		}
	}
}
