namespace GraphOfSystemDependencies.GraphXVisualisation.Structures
{
    /// <summary>
    /// What a vertex stands for: a consuming system (with a RIS id) or a service.
    /// </summary>
    enum SoftwareType
    {
        System,
        Service
    }
}
