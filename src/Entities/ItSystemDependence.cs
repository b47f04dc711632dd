/*
 * One row linking a consumer system, by its RIS id and name, to a service, with a criticality
 * flag.
 */
namespace GraphOfSystemDependencies.Entities
{
    public class ItSystemDependence
    {
        public int SystemRisId { get; set; }
        public string SystemName { get; set; }
        public string ServiceName { get; set; }

        public bool IsCriticalLink { get; set; }
    }
}
