using System;
using System.Collections.Generic;
using System.IO;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.Model;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using Xunit;

namespace SOLRITRA.Tests
{
    /// <summary>
    /// 本地设置与购物车（SQLite），每个测试一个新库
    /// </summary>
    [Collection("LocalDatabase")]
    public class LocalDataTests : IDisposable
    {
        /// <summary>
        /// A new folder per test, so no test sees another's database.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "solritra-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Dispose can put the working directory back.
        /// </summary>
        private readonly string oldDir = Environment.CurrentDirectory;

        public LocalDataTests()
        {
            Directory.CreateDirectory(dir);
            // The working directory is process-wide. The LocalDatabase collection stops these
            // tests from running in parallel with each other. It is set before InitService so the
            // database lands in this test's folder.
            Environment.CurrentDirectory = dir;
            var init = new InitService();
            init.CreateDatabase();
            // The new database has no tables until the script runs.
            Assert.False(init.HasTable());
            // RMSCY.sql is read from beside the test assembly.
            Assert.True(init.CreateDataTables(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(LocalDataTests).Assembly.Location), "RMSCY.sql")), true));
            Assert.True(init.HasTable("SysParams"));
        }

        public void Dispose()
        {
            // Restored first so the folder is no longer the working directory when it is deleted.
            Environment.CurrentDirectory = oldDir;
            Directory.Delete(dir, true);
        }

        [Fact]
        public void SettingsAreSavedReplacedAndReadBack()
        {
            var service = new SysParamService();
            // No StoreId until one is saved.
            Assert.Null(service.GetStoreId());
            Assert.True(service.Save(new SysParam("*", SysParamValue.StoreId, "S001")));
            // Saving the same scope and key again replaces the value instead of adding a row.
            Assert.True(service.Save(new List<SysParam> { new SysParam("*", SysParamValue.StoreId, "S002"), new SysParam("S002", SysParamValue.ShowDishImage, "True") }));
            Assert.Equal("S002", service.GetStoreId());
            Assert.Single(service.QueryArr("*", SysParamValue.StoreId));
            Assert.True(service.GetValue<bool>("S002", SysParamValue.ShowDishImage));
            // A key never saved reads as string.Empty, not null.
            Assert.Equal(string.Empty, service.QueryValue("S002", "Missing"));
        }

        [Fact]
        public void CartComesBackWithItsLines()
        {
            var service = new MenuService();
            var cart = new Menus
            {
                Id = "M1",
                BusinessModel = BusinessModel.Dinner,
                TableCode = "T01",
                BrandCode = "88",
                IsHangBill = DefaultBoolean.True,
                UserTempMenus = new List<UserTempMenu> { new UserTempMenu { Id = "L1", ItemCode = "D01", ItemName = "面", Number = 2, Price = 12.5m } }
            };
            Assert.True(service.Save(cart));

            var back = service.Query("M1");
            Assert.Equal("88", back.BrandCode);
            Assert.Equal(DefaultBoolean.True, back.IsHangBill);
            var line = Assert.Single(back.UserTempMenus);
            Assert.Equal("D01", line.ItemCode);
            Assert.Equal(2, line.Number);

            Assert.Single(service.Query(BusinessModel.Dinner, "T01"));
            // No cart for a model gives null, not an empty list.
            Assert.Null(service.Query(BusinessModel.FastFood));
            Assert.True(service.Delete("M1"));
            // Deleting by id leaves nothing to query.
            Assert.Null(service.Query("M1"));
        }
    }
}
