/*
 * Maps a named on/off feature with its own integer version, stored in the Features table.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Models.CloudConfiguration.Database
{
    [Table("Features", Schema = "CloudConfiguration")]
    public class Feature
    {
        /// <summary>
        /// Unlike Configuration, this key is marked database-generated.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public Guid Id { get; set; }

        public string Name { get; set; }

        public bool IsEnabled { get; set; }
        
        public int Version { get; set; }
    }
}
