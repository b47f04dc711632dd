/*
 * Checks that DataAssetForGraph reads both CSV layouts, keeps its rows when a read fails and
 * answers the filter queries. It also checks that Filter reports each property change and that
 * MainDataAsset lists each value once.
 */
using GraphOfSystemDependencies.Entities;
using GraphOfSystemDependencies.Structures;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace GraphOfSystemDependencies.Tests
{
    public class ImportAndQueryTests
    {
        /// <summary>
        /// Separated by semicolons, with two rows whose id column is empty and whose name starts
        /// with a number and a dot.
        /// </summary>
        private const string FirstLayout =
            "ID из РИС;Наименование ИС;Сервисы/смежные ИС;Влияние недоступности ИС на сервисы/смежные ИС\n" +
            "12_3;Почта;Сеть;Не влияет\n" +
            "12_3;Почта;Каталог;Влияет\n" +
            ";45.Кадры;Сеть;Влияет\n" +
            ";7_1.Бухгалтерия;Сеть;Влияет\n";

        /// <summary>
        /// The file is deleted right after import, which works because Import reads every row into
        /// Data at once.
        /// </summary>
        private static DataAssetForGraph Import(string text)
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            var asset = new DataAssetForGraph { FilePath = path };
            Assert.True(asset.Import());
            File.Delete(path);
            return asset;
        }

        [Fact]
        public void ImportsFirstLayoutWithSemicolonsAndFixesMissingIds()
        {
            var data = Import(FirstLayout).Data;

            Assert.Equal(4, data.Count);
            // The id cell 12_3 yields 12, and the last column gives false for the first row and
            // true for the second.
            Assert.Equal(12, data[0].SystemRisId);
            Assert.False(data[0].IsCriticalLink);
            Assert.True(data[1].IsCriticalLink);
            // An empty id cell with the name 45.Кадры yields id 45 and the name after the dot.
            Assert.Equal(45, data[2].SystemRisId);
            Assert.Equal("Кадры", data[2].SystemName);
            Assert.Equal(7, data[3].SystemRisId);
            Assert.Equal("Бухгалтерия", data[3].SystemName);
        }

        [Fact]
        public void ImportsSecondLayoutWithCommas()
        {
            // Separated by commas, with three columns and no critical-link column; the reader
            // finds the delimiter by detection.
            var data = Import("RISID потребителя,Наименование потребителя,Наименование поставщика\n7,Склад,Сеть\n").Data;

            var row = Assert.Single(data);
            Assert.Equal(7, row.SystemRisId);
            Assert.Equal("Склад", row.SystemName);
            Assert.Equal("Сеть", row.ServiceName);
        }

        [Fact]
        public void MissingOrUnparsableFileGivesFalseAndKeepsData()
        {
            var asset = Import(FirstLayout);
            var data = asset.Data;

            // The first read targets a path with no file, and the second reads the first layout
            // plus a row with a stray quote. Both reads fail, and Data keeps the same list
            // instance.
            asset.FilePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Assert.False(asset.Import());
            File.WriteAllText(asset.FilePath, FirstLayout + "1;a\"b;c;d\n");
            Assert.False(asset.Import());
            File.Delete(asset.FilePath);
            Assert.Same(data, asset.Data);
        }

        [Fact]
        public void FilterQueriesNarrowByGivenListAndTakeAllForEmptyOne()
        {
            var asset = Import(FirstLayout);

            // Results keep the order in which values first appear in the file, and an empty list
            // lets every row through.
            Assert.Equal(new List<string> { "Сеть", "Каталог" }, asset.GetAllServicesNames(new List<int> { 12 }));
            Assert.Equal(new List<string> { "Сеть" }, asset.GetAllServicesNames(new List<int> { 45 }));
            Assert.Equal(new List<string> { "Сеть", "Каталог" }, asset.GetAllServicesNames(new List<int>()));
            Assert.Equal(new List<int> { 12 }, asset.GetAllConsumersRisIds(new List<string> { "Каталог" }));
            Assert.Equal(new List<int> { 12, 45, 7 }, asset.GetAllConsumersRisIds(new List<string>()));

            var filter = new Filter();
            var changed = new List<string>();
            filter.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            // Each setter raises PropertyChanged with its own name, even when it is set to null.
            filter.SystemRisIdsFilters = new List<int> { 12 };
            filter.ServiceNamesFilters = null;
            Assert.Equal(new List<string> { "SystemRisIdsFilters", "ServiceNamesFilters" }, changed);
        }

        [Fact]
        public void MainDataAssetListsEachValueOnce()
        {
            var asset = new MainDataAsset
            {
                ListOfDependencies = new List<ItSystemDependence>
                {
                    new ItSystemDependence { SystemRisId = 1, ServiceName = "Сеть" },
                    new ItSystemDependence { SystemRisId = 1, ServiceName = "Почта" },
                    new ItSystemDependence { SystemRisId = 2, ServiceName = "Сеть" }
                }
            };

            // Duplicate values collapse into one, and the first-seen order stays.
            Assert.Equal(new List<int> { 1, 2 }, asset.GetAllRisIds());
            Assert.Equal(new List<string> { "Сеть", "Почта" }, asset.GetAllServicesNames());
        }
    }
}
