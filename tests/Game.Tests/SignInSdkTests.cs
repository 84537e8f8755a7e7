using Xunit;

namespace Game.Tests
{
	/// <summary>The UC channel's sign-in: the SDK stand-in answers initSDK with the device's account, which UCChannel logs in.</summary>
	[Collection("Engine")]
	public class SignInSdkTests : StandInPlayerTests
	{
		// The login answer's account id, channel id and token go to BEFORE_CHOSE_SVR and on to the server page; a second
		// start logs the same account in.
		[Fact]
		public void UcSdkLogsTheDeviceAccountInAgain()
		{
			Start("AndroidMarket", "UC", "OfficialNetworkMode", null);
			Run(() => ServerName() != "");
			Assert.Equal("本地服", ServerName());
			string account = gm.UserInfo.account;
			Assert.False(string.IsNullOrEmpty(account));
			gm.NetworkManager.disconnectNetwork();
			Start("AndroidMarket", "UC", "OfficialNetworkMode", null);
			Run(() => ServerName() != "");
			Assert.Equal(account, gm.UserInfo.account);
		}
	}
}
