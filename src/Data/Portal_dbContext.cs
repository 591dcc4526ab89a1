using System.Configuration;
using Microsoft.EntityFrameworkCore;
using PFXiConfig.Models;

namespace PFXiConfig.Data
{
    public class Portal_dbContext : DbContext
    {
        public DbSet<InstrumentConfig> InstrumentConfigs { get; set; }
        public DbSet<Instrument> Instruments { get; set; }
        public DbSet<InstrumentType> InstrumentTypes { get; set; }
        public DbSet<FilterWheel> FilterWheels { get; set; }
        public DbSet<FilterWheelType> FilterWheelTypes { get; set; }
        public DbSet<Scale> Scales { get; set; }
        public DbSet<ColourScale> ColourScales { get; set; }
        public DbSet<Upgrade> Upgrades { get; set; }
        public DbSet<UserPassword> UserPasswords { get; set; }
        public DbSet<LedProfile> LedProfiles { get; set; }
        public DbSet<OpticsType> OpticsTypes { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            if (!optionsBuilder.IsConfigured)
            {
                optionsBuilder.UseNpgsql(ConfigurationManager.ConnectionStrings["Portal_db"].ConnectionString);
            }
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<InstrumentConfig>().Property(e => e.NumberOfScales).HasConversion<int?>();
        }
    }
}
