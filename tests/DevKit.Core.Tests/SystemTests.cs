/*
 * Checks the IP whitelist calls of APISystem against the registrar stub: two addresses are added,
 * listed and one is deleted. listed scans a fresh systemIPList result for a matching value.
 */
using System.Collections;
using DevKit.Core;
using Xunit;

namespace DevKit.Core.Tests
{
	// The API's IP whitelist.
	[Collection("Registrar")]
	public class SystemTests
	{
		private static Hashtable listed(string sIP)
		{
			foreach (Hashtable h in new APISystem().systemIPList()) if ((string)h["value"] == sIP) return h;
			return null;
		}

		[Fact]
		public void IPIsAddedListedAndDeleted()
		{
			APISystem o = new APISystem();
			Assert.True(o.systemIPAdd("127.0.0.5", "http://reseller.example/a"), o.getMessage());
			Assert.True(o.systemIPAdd("127.0.0.6", "http://reseller.example/b"), o.getMessage());
			Hashtable h = listed("127.0.0.6");
			Assert.Equal("http://reseller.example/b", h["url"]);
			// Each entry records its time in yyyy-MM-dd HH:mm:ss form.
			Assert.Matches(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}$", (string)h["time"]);
			Assert.True(o.systemIPDelete("127.0.0.5"), o.getMessage());
			Assert.Null(listed("127.0.0.5"));
			Assert.NotNull(listed("127.0.0.6"));
			// Deleting an address that is no longer listed fails with 8003.
			Assert.False(o.systemIPDelete("127.0.0.5"));
			Assert.Equal("8003", o.getCode());
			Assert.Empty(o.systemIPList());
		}
	}
}
