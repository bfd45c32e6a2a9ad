/*
 * Entity Framework Core context whose only DbSet is Applications. Configurations, features and
 * wordings enter the model through Application's list properties. Both override hooks are empty,
 * so options arrive only through the public constructor.
 */
using Microsoft.EntityFrameworkCore;
using Models.CloudConfiguration.Database;
using Configuration = Models.CloudConfiguration.Database.Configuration;

namespace Models.CloudConfiguration.Database
{
    public class CloudConfigurationDBContext : DbContext
    {
        protected CloudConfigurationDBContext()
        {
        }

        public CloudConfigurationDBContext(DbContextOptions options) : base(options)
        {
        }

        protected override void OnModelCreating(ModelBuilder builder)
        {
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
        }

        public DbSet<Application> Applications { get; set; }
    }
}
