using System.Collections.Generic;
using System.Linq;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using Tools;
using Xunit;

namespace SOLRITRA.Tests
{
    /// <summary>
    /// Binding the terminal, staff login, store info and the menu, through the services against the server stand-in.
    /// </summary>
    public class StoreTests : ServerTests
    {
        public StoreTests(ServerFixture fixture) : base(fixture)
        {
        }

        [Fact]
        public void TerminalIsBoundToTheStoreOfItsUser()
        {
            var init = new InitService();
            var users = init.QueryUser("13800000001");
            Assert.True(users.Status);
            Assert.Equal("shop01", Assert.Single(users.Users).LoginName);
            // A phone with no users gives Status false rather than an empty list.
            Assert.False(init.QueryUser("13900000000").Status);

            var bound = init.UserValidate(new StoreUserValidateRequestDto { Phone = "13800000001", LoginName = "shop01", Password = "pass01" });
            Assert.True(bound.Status);
            Assert.Equal(StoreId, bound.StoreId);
            Assert.Equal("M0001", bound.MerchantNo);
            // A refusal carries a message for the screen.
            var refused = init.UserValidate(new StoreUserValidateRequestDto { Phone = "13800000001", LoginName = "shop01", Password = "wrong" });
            Assert.False(refused.Status);
            Assert.NotEmpty(refused.Message);
        }

        [Fact]
        public void StaffLogsInWithPermissionsAndAWrongPasswordIsRefused()
        {
            var init = new InitService();
            // IsPullPermission asks for the permission list along with the token.
            var login = init.StaffValidate(new StoreStaffValidateRequestDto { StoreId = StoreId, StaffCode = "1002", Password = EDecrypt.MD5Encrypt("888888"), IsGenerateToken = true, IsPullPermission = true });
            Assert.True(login.Status);
            Assert.Equal("李收银", login.StaffName);
            Assert.Equal(7200, login.ExpiresIn);
            Assert.Equal(new List<StoreStaffPerValues> { StoreStaffPerValues.P00000004, StoreStaffPerValues.P00000005 }, login.Permissions);
            // The new token is good for the store services on its own, without Signed.
            var info = new StoreManagerService().GetStoreBasicInfo(new StoreBasicInfoRequestDto { StoreId = StoreId, Token = login.Token });
            Assert.True(info.Status);

            // "123456" is the manager's password, which shows passwords are kept per staff member.
            var refused = init.StaffValidate(new StoreStaffValidateRequestDto { StoreId = StoreId, StaffCode = "1002", Password = EDecrypt.MD5Encrypt("123456"), IsGenerateToken = true });
            Assert.False(refused.Status);
            Assert.NotEmpty(refused.Message);
            Assert.Null(refused.Token);
            // A token the server never issued is refused.
            Assert.False(new StoreManagerService().GetStoreBasicInfo(new StoreBasicInfoRequestDto { StoreId = StoreId, Token = "forged" }).Status);
        }

        [Fact]
        public void StaffChangesPassword()
        {
            var init = new InitService();
            // StaffEditPsd carries no token, so the request is not Signed. The constructor's Reset
            // puts the seeded password back for the next test.
            var changed = init.StaffEditPsd(new StoreStaffEditPsdRequestDto { StoreId = StoreId, StaffCode = "1002", OldPassword = EDecrypt.MD5Encrypt("888888"), NewPassword = EDecrypt.MD5Encrypt("654321"), ConfirmPassword = EDecrypt.MD5Encrypt("654321") });
            Assert.True(changed.Status);
            Assert.True(init.StaffValidate(new StoreStaffValidateRequestDto { StoreId = StoreId, StaffCode = "1002", Password = EDecrypt.MD5Encrypt("654321") }).Status);
            Assert.False(init.StaffValidate(new StoreStaffValidateRequestDto { StoreId = StoreId, StaffCode = "1002", Password = EDecrypt.MD5Encrypt("888888") }).Status);
            // This fails because the old password is no longer current.
            Assert.False(init.StaffEditPsd(new StoreStaffEditPsdRequestDto { StoreId = StoreId, StaffCode = "1002", OldPassword = EDecrypt.MD5Encrypt("888888"), NewPassword = EDecrypt.MD5Encrypt("1"), ConfirmPassword = EDecrypt.MD5Encrypt("1") }).Status);
        }

        [Fact]
        public void StoreInfoServerTimeAndRenewalUrl()
        {
            var info = new StoreManagerService().GetStoreBasicInfo(Signed(new StoreBasicInfoRequestDto()));
            Assert.True(info.Status);
            Assert.Equal("一号店", info.StoreName);
            Assert.Equal(MemberType.Independent, info.MemberType);
            Assert.True(info.HaveDaySettle);
            Assert.Equal("打印模式", Assert.Single(info.AttachParams).Remark);

            var init = new InitService();
            var time = init.GetDateTime();
            Assert.True(time.Status);
            // Both sides are local time. The server clock is allowed one minute of drift either
            // way.
            Assert.InRange((time.ToDateTime() - System.DateTime.Now).TotalMinutes, -1, 1);
            var renewal = init.RenewalFeesUrl(new StoreRenewalFeesUrlRequestDto { StoreId = StoreId });
            // The renewal URL is built from the API root, so it follows the port the fixture
            // picked.
            Assert.Equal(Session.SaaSApiUrl + "/renew?store_id=" + StoreId, renewal.Url);
        }

        [Fact]
        public void MenuLoadsCategoriesDishesAndOptions()
        {
            var dishes = new DishService();
            Assert.Equal(new[] { "菜品", "酒水" }, dishes.GetFirstCategory(Signed(new StoreFirstCategoryRequestDto())).Categorys.Select(c => c.FirstName));
            var seconds = dishes.GetSecondCategory(Signed(new StoreSecondCategoryRequestDto { FirstId = "F1" })).Categorys;
            Assert.Equal(new[] { "C01", "C02" }, seconds.Select(c => c.SecondCode));
            Assert.Equal(new System.DateTime(2024, 1, 1, 9, 0, 0), seconds[0].CreateOn);

            // Page 2 of size 2 over the 4 dishes in C01 and C02 gives items 3 and 4, with
            // TotalPage = 4 / 2 = 2.
            var page = dishes.GetDishList(Signed(new StoreDishListRequestDto { EnablePaging = true, PageIndex = 2, PageSize = 2, SecondCodeArray = new List<string> { "C01", "C02" } }));
            Assert.Equal(4, page.TotalNumber);
            Assert.Equal(2, page.TotalPage);
            Assert.Equal(new[] { "D003", "D004" }, page.Data.Select(d => d.DishCode));
            // HasSpec fills MultSpec. Without it, found.MultSpec.Count would not be checked here.
            var found = Assert.Single(dishes.GetDishList(Signed(new StoreDishListRequestDto { KeyWord = "NRM", HasSpec = true })).Data);
            Assert.Equal("牛肉面", found.DishName);
            Assert.Equal(2, found.MultSpec.Count);

            var noodle = dishes.QueryDish(Signed(new StoreDishRequestDto { DishCode = "D002", HasSpec = true })).Data;
            Assert.Equal(22m, noodle.Price);
            Assert.Equal("大碗", noodle.MultSpec[1].SpecName);
            var specs = dishes.GetDishSpecList(Signed(new StoreDishSpecListRequestDto { DishCode = "D002" }));
            // Each spec has its own price, and the first spec's price equals the dish price of 22.
            Assert.Equal(new[] { 22m, 26m }, specs.Data.Select(s => s.SpecPrice));
            Assert.Equal(26m, dishes.QueryDishSpec(Signed(new StoreDishSpecRequestDto { DishCode = "D002", SpecCode = "S2" })).Data.SpecPrice);

            // As MakeWindow and DishOption ask for them.
            var makes = dishes.GetDishSpecialMakeList(Signed(new StoreDishSpecialMakeListRequestDto { DishCode = "D002", ItemType = ItemType.Default, Status = DefaultBoolean.False }));
            Assert.Equal("加蛋", Assert.Single(makes.Data).MakeName);
            var flavors = dishes.GetDishSpecialFlavorList(Signed(new StoreDishSpecialFlavorListRequestDto { DishCode = "D002" }));
            Assert.Equal(new[] { "微辣", "特辣" }, flavors.Data.Select(f => f.FlavorName));
            var tastes = new StoreManagerService().GetStoreTasteList(Signed(new StoreTasteListRequestDto()));
            Assert.Equal(0.5m, tastes.Tastes[1].PlusPrice);

            var basic = dishes.TempDishBasicData(Signed(new StoreTempDishBasicDataRequestDto()));
            Assert.Equal("PRT2", basic.Departments[1].FirstPrinterCode);
            Assert.Equal(new[] { "份", "碗", "瓶" }, basic.Units.Select(u => u.Title));
            Assert.Equal(2, basic.Tastes.Count);
        }

        [Fact]
        public void MenuLoadsCombos()
        {
            var combos = new ComboService();
            var kinds = combos.GetComboKinds(Signed(new StoreComboKindsRequestDto { AllowInsideSales = DefaultBoolean.True }));
            Assert.Equal("套餐", Assert.Single(kinds.Data).KindsName);
            // The seeded kind is for inside sales only, so the online filter returns nothing.
            Assert.Empty(combos.GetComboKinds(Signed(new StoreComboKindsRequestDto { AllowOnlineSales = DefaultBoolean.True })).Data);
            var item = Assert.Single(combos.GetComboItems(Signed(new StoreComboItemRequestDto { KindsCode = "CK01", AllowEatIn = DefaultBoolean.True })).Data);
            Assert.Equal(22m, item.Price);
            // Takeout price is kept separately from the eat-in price.
            Assert.Equal(23m, item.TakeoutPrice);
            Assert.Empty(combos.GetComboItems(Signed(new StoreComboItemRequestDto { AllowOnlineSales = DefaultBoolean.True })).Data);
            var parts = combos.GetComboStruct(Signed(new StoreComboStructRequestDto { ComboCode = "CB01" })).Data;
            Assert.Equal(new[] { "扬州炒饭", "可乐" }, parts.Select(p => p.DishName));
        }

        [Fact]
        public void UpdaterOffersANewerVersionAndTakesTheReport()
        {
            var init = new InitService();
            var update = init.CheckUpdater(new AppCheckUpdaterRequestDto { AppId = "your-app-id", StoreId = StoreId, CurrentVersionId = "40a4ee893262447a85f78d10f8055cd0", CurrentVersionNo = "20190412150532217" });
            Assert.True(update.Status);
            Assert.Equal("1.4.0.0", update.Version);
            Assert.Equal(new System.DateTime(2024, 3, 1, 12, 0, 0), update.ReleaseDate);
            // AutoUpdater downloads the package at PackURI and unzips it over the program.
            using (var zip = new System.IO.Compression.ZipArchive(new System.IO.MemoryStream(new System.Net.WebClient().DownloadData(update.PackURI))))
                Assert.NotEmpty(zip.Entries);
            // Reporting the version just offered as current gives Status false, because nothing
            // newer exists.
            Assert.False(init.CheckUpdater(new AppCheckUpdaterRequestDto { AppId = "your-app-id", StoreId = StoreId, CurrentVersionNo = update.VersionNo }).Status);

            Assert.True(init.UpdaterComplete(new AppUpdaterCompleteRequestDto { PreVersionId = "40a4ee893262447a85f78d10f8055cd0", VersionId = update.VersionId, StoreId = StoreId }).Status);
            // Each completion call adds one report to the server's state.
            Assert.Equal(update.VersionId, Assert.Single(Server.State.UpdaterReports).VersionId);
        }

        [Fact]
        public void SellOutIsSetUpdatedListedAndLifted()
        {
            var sellOut = new SellOutService();
            var order = new OrderManagerService();
            // SellOutSetting marks the whole dish sold out (Data1). SellOutUpdate puts a sell
            // limit on one spec (Data2).
            Assert.True(sellOut.SellOutSetting(Signed(new StoreSellOutSettingRequestDto { DishCode = "D001" })).Status);
            Assert.True(sellOut.SellOutUpdate(Signed(new StoreSellOutUpdateRequestDto { DishCode = "D002", IsSpec = DefaultBoolean.True, SpecCode = "S2", PreSellNumber = 5 })).Status);
            var table = sellOut.SellOutTable(Signed(new StoreSellOutTableRequestDto()));
            Assert.Equal("D001", Assert.Single(table.Data1).Code);
            var limited = Assert.Single(table.Data2);
            Assert.Equal("S2", limited.SpecCode);
            Assert.Equal(5m, limited.SellNum);
            // SellOutNum counts what has sold against the limit in SellNum.
            Assert.Equal(0m, limited.SellOutNum);
            Assert.Equal("扬州炒饭", Assert.Single(new DishService().GetDishList(Signed(new StoreDishListRequestDto { SellOut = DefaultBoolean.True })).Data).DishName);

            // Sales count against the limit; a changed limit keeps what has sold; reaching it sells out.
            var big = Line("D002", 3);
            big.SpecCode = "S2";
            // This sale of 3 × S2 counts toward the limit of 5.
            order.FastUnifyOrder100(Signed(new FastUnifyOrderRequest100Dto { BusinessModel = BusinessModel.FastFood, StaffCode = StaffCode, PayMethod100 = PayMethod100.WxPay, Details = new List<UnifyOrderDetailSingle100Dto> { big } }));
            // Raising the limit to 8 keeps the 3 already sold.
            Assert.True(sellOut.SellOutUpdate(Signed(new StoreSellOutUpdateRequestDto { DishCode = "D002", IsSpec = DefaultBoolean.True, SpecCode = "S2", PreSellNumber = 8 })).Status);
            // With this filter, the dish sold out without a limit drops out of Data1.
            var limits = sellOut.SellOutTable(Signed(new StoreSellOutTableRequestDto { SellOutTableType = SellOutTableType.SellNumGreaterZero }));
            Assert.Empty(limits.Data1);
            Assert.Equal(3m, Assert.Single(limits.Data2).SellOutNum);
            // A dinner order needs a started table.
            Assert.True(new TableService().TableStart(Signed(new StoreTableStartRequestDto { TableCode = "A01", ManNumber = 2 })).Status);
            big.Number = 5;
            // The same line object is reused with Number 5, so 3 + 5 = 8 reaches the limit and the
            // spec moves to Data1.
            order.DinnerStaffOrderSubmit(Signed(new StoreDinnerStaffOrderSubmitRequestDto { TableCode = "A01", StaffCode = StaffCode, Details = new List<UnifyOrderDetailSingle100Dto> { big } }));
            var usedUp = sellOut.SellOutTable(Signed(new StoreSellOutTableRequestDto())).Data1.Single(d => d.SpecCode == "S2");
            Assert.Equal(8m, usedUp.SellNum);
            Assert.Equal(8m, usedUp.SellOutNum);
            // SpecSellOut False leaves out the spec that is sold out.
            Assert.Equal(new[] { "S1" }, new DishService().GetDishSpecList(Signed(new StoreDishSpecListRequestDto { DishCode = "D002", SpecSellOut = DefaultBoolean.False })).Data.Select(x => x.SpecCode));
            Assert.True(sellOut.SellOutUnSetting(Signed(new StoreSellOutUnSettingRequestDto { DishCode = "D001" })).Status);
            Assert.True(sellOut.SellOutCancel(Signed(new StoreSellOutCancelRequestDto { DishCode = "D002", IsSpec = DefaultBoolean.True, SpecCode = "S2" })).Status);
            table = sellOut.SellOutTable(Signed(new StoreSellOutTableRequestDto()));
            Assert.Empty(table.Data1);
            Assert.Empty(table.Data2);
            // D001 has no entry left after SellOutUnSetting, so cancelling it reports false.
            Assert.False(sellOut.SellOutCancel(Signed(new StoreSellOutCancelRequestDto { DishCode = "D001" })).Status);
        }
    }
}
