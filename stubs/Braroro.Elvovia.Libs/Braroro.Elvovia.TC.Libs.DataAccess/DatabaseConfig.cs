// Replaces the platform's database settings (not in the repo).
using Braroro.Elvovia.TC.Libs.Abstractions.Config;

namespace Braroro.Elvovia.TC.Libs.DataAccess
{
    public interface IDatabaseConfig
    {
        MassiveCommandConfig MassiveCommand { get; }
    }

    /// <summary>The "Database" settings section.</summary>
    [ConfigSection("Database")]
    public class DatabaseConfig : IDatabaseConfig
    {
        public MassiveCommandConfig MassiveCommand { get; set; } = new MassiveCommandConfig();
    }

    /// <summary>Bulk writes.</summary>
    public class MassiveCommandConfig
    {
        /// <summary>Rows per bulk write.</summary>
        public int MaxRows { get; set; } = 10000;
    }
}
