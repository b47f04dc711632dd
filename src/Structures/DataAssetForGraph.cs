/*
 * Holds imported dependency rows and, after each successful import, repairs rows whose id is
 * missing by pulling a number out of the system name. It also answers lookups in both directions
 * between consumer ids and service names. Lookups given a null or empty filter fall back to all
 * values, so callers get everything rather than nothing.
 */
using GraphOfSystemDependencies.Entities;
using GraphOfSystemDependencies.Entities.MapsForImportFromCsv;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GraphOfSystemDependencies.Structures
{
    public class DataAssetForGraph : DataAsset<Entities.ItSystemDependence>
    {
        public DataAssetForGraph(CsvHelper.Configuration.ClassMap mapForImportFromCsv = null) : base( mapForImportFromCsv)
        {
            // With no map supplied, the dependency class map is installed, so imports use its
            // headers and converters by default.
            if(mapForImportFromCsv == null)
                MapForImportFromCsv = new Entities.MapsForImportFromCsv.ItSystemDependence();
        }

        public override bool ImportFromNewFile()
        {
            var imported = base.ImportFromNewFile();
            // The repair runs only when the base import reports success; the same holds in Import
            // below.
            if(imported)
            {
                FixData();
            }
            return imported;
        }

        public override bool Import()
        {
            var imported = base.Import();
            if (imported)
            {
                FixData();
            }
            return imported;
        }


        public void FixData()
        {
            foreach (var itSystem in Data)
            {
                // Only rows whose id is zero or below are touched, and only when a dot appears
                // within the first nine characters of the name.
                if (itSystem.SystemRisId <= 0)
                {
                    var risId = 0;

                    // Names shorter than nine characters are searched whole, which keeps Substring
                    // in range.
                    var searchedLength = 9;
                    if (itSystem.SystemName.Length < 9)
                    {
                        searchedLength = itSystem.SystemName.Length;
                    }

                    var systemName = itSystem.SystemName.Substring(0, searchedLength);

                    var dotIndex = systemName.IndexOf('.');
                    var underscoreIndex = systemName.IndexOf("_");
                    if(dotIndex != -1)
                    {
                        // Example: "45_Sys.Billing" is searched as "45_Sys.Bi"; the underscore at
                        // 2 takes priority over the dot, so the digits of "45_" give id 45.
                        if (underscoreIndex != -1)
                        {
                            var systemNameToParse =  systemName.Substring(0, underscoreIndex + 1);
                            int.TryParse(String.Join("", systemNameToParse.Where(c => Char.IsDigit(c))), out risId);
                        }
                        else
                        {
                            // Without an underscore, the digits up to the dot are used, e.g.
                            // "7.Mail" gives 7.
                            var systemNameToParse =  systemName.Substring(0, dotIndex + 1);
                            int.TryParse(String.Join("", systemNameToParse.Where(c => Char.IsDigit(c))), out risId);
                        }                 
                        // The name is cut after the first dot even when no digits were found, in
                        // which case the id stays 0; "45_Sys.Billing" becomes "Billing".
                        itSystem.SystemName = itSystem.SystemName.Substring(dotIndex + 1);
                        
                        itSystem.SystemRisId = risId;
                    }
                }
            }
        }

        public List<int> GetAllConsumersRisIds()
        {
            return Data.Select(i => i.SystemRisId).Distinct().ToList();
        }

        public List<string> GetAllServicesNames()
        {
            return Data.Select(i => i.ServiceName).Distinct().ToList();
        }


        public List<string> GetAllServicesNames(List<int> RisIds)
        {
            // A null or empty id list means every consumer, so the result is every service used by
            // any consumer.
            if(RisIds == null || RisIds.Count <= 0)
            {
                RisIds = GetAllConsumersRisIds();
            }
            var result = new List<string>();
            foreach (var item in RisIds)
            {
                // One consumer can use many services; duplicates across ids are removed only at
                // the end.
                result.AddRange(Data.Where(i => i.SystemRisId == item).Select(i => i.ServiceName));
            }
            return result.Distinct().ToList();
        }

        public List<int> GetAllConsumersRisIds(List<string> ServicesNames)
        {
            // Mirror of the lookup above: a null or empty name list means every service.
            if (ServicesNames == null || ServicesNames.Count <= 0)
            {
                ServicesNames = GetAllServicesNames();
            }
            var result = new List<int>();
            foreach (var item in ServicesNames)
            {
                result.AddRange(Data.Where(i => i.ServiceName == item).Select(i => i.SystemRisId));
            }
            return result.Distinct().ToList();
        }
    }
}
