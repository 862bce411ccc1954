using System;
using System.Collections.Generic;
using System.Linq;
using Csla.Validation;
using Csla.WORMapper;
using ValviVik.ATR.Data;
using ValviVik.ATR.Data.Util;
using Xunit;

namespace ValviVikATRData.Tests
{
	/// <summary>
	/// The kiosk's settings, options, logins, events, kits, keywords, linked files and card
	/// batches saved, read back and listed through their ValviVik.ATR.Data entities; the bulk
	/// insert; DataManager. All on a SQLite file made from the part's own schema and reached through
	/// its own mapping ("ATR").
	/// </summary>
	public class LocalStoreTests
	{
		public LocalStoreTests()
		{
			LocalDatabase.EnsureCreated();
		}

		[Fact]
		public void SavesGetsAndListsSettingsOptionsLoginsEventsKitsKeywordsFilesAndCardBatches()
		{
			LocalSettings.Set("J026.Copies", 3);
			LocalSettings.Set("J026.Printer", "Front desk");
			Assert.Equal(3, LocalSettings.GetSetting("J026.Copies", 1));
			Assert.Equal("Front desk", LocalSettings.GetSetting("J026.Printer", "none"));
			Assert.Equal("none", LocalSettings.GetSetting("J026.Missing", "none"));

			OptionChange option = WORMapperBusinessBase<OptionChange>.Create();
			option.KeyName = "ScaleTolerance";
			option.Crib = 26;
			option = option.Save();
			Assert.True(option.OptionChangeNo > 0);
			Assert.Equal("ScaleTolerance", OptionChange.Get(option.OptionChangeNo).KeyName);

			foreach (int hour in new[] { 9, 7, 8 })
			{
				LoginHistory login = WORMapperBusinessBase<LoginHistory>.Create();
				login.LoginDate = new DateTime(2026, 12, 13, hour, 0, 0);
				login.Save();
			}
			Assert.Equal(new[] { 7, 8, 9 }, LoginHistory.GetList("LOGINDATE >= {0}", "LOGINDATE", new DateTime(2026, 12, 13)).Select(l => l.LoginDate.Hour).ToArray());

			EventLog.LogAnEvent(new DateTime(2026, 12, 13, 9, 0, 0), "Door {0} opened", ValviVik.CribMaster.Data.EventLogTypes.Information, "DEVICE OPEN", "26", "B2");
			EventLog logged = EventLog.GetFirst("EVENTLOGKEY = {0}", "EVENTLOGNO", "26");
			Assert.Equal("Door B2 opened", logged.EventLogMessage);
			Assert.Equal(new DateTime(2026, 12, 13, 9, 0, 0), logged.EventLogDate);

			Kit kit = WORMapperBusinessBase<Kit>.Create();
			kit.ItemNumber = "J026-DRILL";
			kit.Quantity = 2;
			kit.Save();
			Assert.Equal(2, Kit.GetList("ITEMNUMBER = {0}", "ID", "J026-DRILL").Single().Quantity);

			// keywords and linked files keep the central numbers they are copied with (here 0)
			Keyword keyword = WORMapperBusinessBase<Keyword>.Create();
			keyword.KeywordValue = "drill";
			keyword.Save();
			LinkedKeyword linked = WORMapperBusinessBase<LinkedKeyword>.Create();
			linked.KeywordNo = keyword.KeywordNo;
			linked.KeyName = "J026-DRILL";
			linked.Save();
			Assert.Equal("drill", LinkedKeyword.GetList("KEYNAME = {0}", "", "J026-DRILL").Single().KeywordValue);
			Assert.Equal("J026-DRILL", Keyword.Get(keyword.KeywordNo).LinkedKeywords.Single().KeyName);
			LinkedFiles file = WORMapperBusinessBase<LinkedFiles>.Create();
			file.KeyName = "J026-DRILL";
			file.FileName = "drill.pdf";
			file.TableType = 0;
			file.Save();
			Assert.Equal("drill.pdf", LinkedFiles.GetFirst("KEYNAME = {0} AND TABLETYPE = {1}", "", "J026-DRILL", 0).FileName);

			CCUser card = WORMapperBusinessBase<CCUser>.Create();
			card.Token = "TOKEN-026";
			card.CCName = "Ann O'Hara";
			card.CCExp = new DateTime(2027, 3, 1);
			card = card.Save();
			CCBatchTrans batch = WORMapperBusinessBase<CCBatchTrans>.Create();
			batch.CCUserNo = card.CCUserNo;
			batch.ATRLiteTransID = 4711;
			batch.TotalPrice = 12.5m;
			batch.Save();
			Assert.Equal(12.5m, CCBatchTrans.GetFirst("ATRLITETRANSID = {0}", "", 4711).TotalPrice);
			Assert.Equal("0327", CCUser.Get(card.CCUserNo).ExpDateToString());
		}

		[Fact]
		public void BulkInsertWritesEveryRowOverSeveralStatements()
		{
			// Three columns give statements of 333 rows, so 700 rows take three of them.
			List<LocalSettings> settings = Enumerable.Range(1, 700).Select(i =>
			{
				LocalSettings setting = WORMapperBusinessBase<LocalSettings>.Create();
				setting.KeyName = "BULK" + i.ToString("000");
				setting.Int = i;
				setting.String = i == 7 ? "O'Hara" : null;
				return setting;
			}).ToList();

			new SQLiteBulkInserter<LocalSettings>().BulkInsert(settings);

			Assert.Equal(700, LocalSettings.Count("KEYNAME LIKE {0}", "BULK%"));
			Assert.Equal("O'Hara", LocalSettings.GetSetting("BULK007", "none"));
			Assert.Equal(700, LocalSettings.GetList("KEYNAME LIKE {0}", "KEYNAME DESC", "BULK%")[0].Int);
		}

		[Fact]
		public void DataManagerReadsTheEmbeddedMappingAndTheConfiguredDatabase()
		{
			LocalSettings.Set("J026.DataManager", 4);

			Wilson.ORMapper.ObjectSpace space = DataManager.ObjectSpace;

			Assert.Same(space, DataManager.ObjectSpace);
			Assert.Equal("LocalSettings", space.Context.Mappings[typeof(LocalSettings)].Table);
			Assert.Equal(4, space.GetObject<LocalSettings>("J026.DataManager").Int);
		}

		[Fact]
		public void ACardTokenAlreadyStoredIsRefused()
		{
			CCUser first = WORMapperBusinessBase<CCUser>.Create();
			first.Token = "TOKEN-029";
			first.Save();

			CCUser second = WORMapperBusinessBase<CCUser>.Create();
			second.Token = "TOKEN-029";

			Assert.False(second.IsValid);
			Assert.Contains("TOKEN-029", Assert.ThrowsAny<ValidationException>(() => second.Save()).Message);
			Assert.Equal(1, CCUser.Count("TOKEN = {0}", "TOKEN-029"));
		}
	}
}
