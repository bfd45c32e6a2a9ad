/*
 * Maps a named configuration value stored as a string, with a used flag and a value type saying
 * how to read it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Models.CloudConfiguration.Database
{
    [Table("Configurations", Schema = "CloudConfiguration")]
    public class Configuration
    {
        /// <summary>
        /// Id is not database-generated, so it must be assigned before saving.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Value { get; set; }

        public bool Used { get; set; }

        public ValueType ValueType { get; set; }
    }
}
