using CsvHelper;
using CsvHelper.Configuration;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace GraphOfSystemDependencies.Structures
{
    /// <summary>
    /// Rows of T read from a CSV file through a CsvHelper map.
    /// </summary>
    public class DataAsset<T>
    {
        public ClassMap MapForImportFromCsv { get; set; }
        public List<T> Data { get; private set; }

        /// <summary>
        /// The file that Import() reads; ImportFromNewFile() keeps it once it was read.
        /// </summary>
        public string FilePath { get; set; }

        public DataAsset(ClassMap mapForImportFromCsv = null)
        {
            MapForImportFromCsv = mapForImportFromCsv;
        }

        public virtual bool Import()
        {
            return Read(FilePath);
        }

        /// <summary>
        /// False when the user cancels the dialog or the chosen file can't be read.
        /// </summary>
        public virtual bool ImportFromNewFile()
        {
            var dialog = new OpenFileDialog { Filter = "CSV (*.csv)|*.csv" };
            if (dialog.ShowDialog() != true || !Read(dialog.FileName))
            {
                return false;
            }
            FilePath = dialog.FileName;
            return true;
        }

        /// <summary>
        /// The delimiter is detected (an Excel export may use ';'), and headers or fields the map
        /// names but the file lacks are left at their defaults. On failure Data stays as it was.
        /// </summary>
        private bool Read(string path)
        {
            var config = new CsvConfiguration(CultureInfo.InvariantCulture)
            {
                DetectDelimiter = true,
                HeaderValidated = null,
                MissingFieldFound = null
            };
            try
            {
                using (var reader = new StreamReader(path))
                using (var csv = new CsvReader(reader, config))
                {
                    if (MapForImportFromCsv != null)
                    {
                        csv.Context.RegisterClassMap(MapForImportFromCsv);
                    }
                    Data = csv.GetRecords<T>().ToList();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
