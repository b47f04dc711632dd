/*
 * Tells CsvHelper how to read dependency rows. A class map binds each entity property to one of
 * two alternative header names. Custom converters turn the id and criticality text into an int and
 * a bool.
 */
using CsvHelper.Configuration;
using CsvHelper.TypeConversion;
using System;
using System.Linq;

namespace GraphOfSystemDependencies.Entities.MapsForImportFromCsv
{
    public static class TypeConverters 
    {
        public class IntConverter : DefaultTypeConverter
        {
            /// <summary>
            /// Keeps only the digits before the first underscore, e.g. "123_ab4" gives "123_" and
            /// then 123; without an underscore all digits count, e.g. "a1b2" gives 12.
            /// </summary>
            public override object ConvertFromString(string text, CsvHelper.IReaderRow row, MemberMapData memberMapData)
            {
                var risId = 0;
                var underscoreIndex = text.IndexOf("_");
                if (underscoreIndex != -1)
                {
                    var textToParse = text.Substring(0, underscoreIndex +1);
                    // When there are no digits or the number overflows, TryParse fails and the out
                    // value is 0, so the row gets id 0 rather than an error.
                    int.TryParse(String.Join("", textToParse.Where(c => Char.IsDigit(c))), out risId);
                
                    return risId;
                }
                else
                {
                    int.TryParse(String.Join("", text.Where(c => Char.IsDigit(c))), out risId);
                    return risId;
                }
            }
        }

        public class NullableIntConverter : DefaultTypeConverter
        {
            public override object ConvertFromString(string text, CsvHelper.IReaderRow row, MemberMapData memberMapData)
            {
                var number = 0;
                // Unlike IntConverter, this gives null instead of 0 when there are no digits or
                // the value overflows, e.g. "12-34" gives 1234.
                if (int.TryParse(String.Join("", text.Where(c => Char.IsDigit(c))), out number))
                {
                    return number;
                }
                else
                    return null;
            }
        }

        public class BoolConverter : DefaultTypeConverter
        {
            public override object ConvertFromString(string text, CsvHelper.IReaderRow row, MemberMapData memberMapData)
            {
                // Only text that contains the marker substring, after lowercasing and removing
                // spaces, gives false; any other text, including empty, counts as critical.
                var result = true;
                if(text.ToLower().Replace(" ", "").Contains("не"))
                {
                    result = false;
                }
                return result;
            }
        }
    }

    public class ItSystemDependence : ClassMap<Entities.ItSystemDependence>
    {
        public ItSystemDependence()
        {
            // Each Name lists alternative headers, so files that use either header set fill the
            // same properties.
            Map(i => i.SystemRisId, true).Name("ID из РИС", "RISID потребителя").TypeConverter<TypeConverters.IntConverter>();
            Map(i => i.SystemName, true).Name("Наименование ИС", "Наименование потребителя");
            Map(i => i.ServiceName, true).Name("Сервисы/смежные ИС", "Наименование поставщика");
            Map(i => i.IsCriticalLink, true).Name("Влияние недоступности ИС на сервисы/смежные ИС").TypeConverter<TypeConverters.BoolConverter>();
        }
    }
}
