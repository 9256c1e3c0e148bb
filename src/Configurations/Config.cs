namespace TVAMS.Configurations
{
    /// <summary>
    /// A group of settings stored in the database and edited in a PropertyGrid.
    /// </summary>
    interface Config
    {
        string Name { get; }
        void Load();
        void Save();
    }
}
