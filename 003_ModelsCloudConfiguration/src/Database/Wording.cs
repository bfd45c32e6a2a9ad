/*
 * Database entity for a named text in the table CloudConfiguration.Wordings, keyed by a Guid that
 * the database generates on insert.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Models.CloudConfiguration.Database
{
    [Table("Wordings", Schema = "CloudConfiguration")]
    public class Wording
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Value { get; set; }
    }
}
