namespace DALRONO.TORMEREX.DataAccess.DBEntities
{
    /// <summary>
    /// Base tables that AppDbContext lists beside the views and nothing queries; each holds an ID
    /// and a Name, as the older SQL reads them.
    /// </summary>
    public class Country
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }

    public class Title
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }

    public class DesignClass1
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }

    public class DesignClass2
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }

    public class SurfaceType
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }

    public class TopographyType
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }

    public class News
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }

    public class SQQuestion
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
}
