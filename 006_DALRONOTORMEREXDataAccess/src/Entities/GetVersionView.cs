/*
 * Maps vw_GetVersion rows: a version number, read from the column Version into VersionId, paired
 * with a table name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetVersion")]
    public class GetVersionView
    {
        [Key]
        [Column("Version")]
        public int VersionId { get; set; }
        public string TableName { get; set; }
    }
}
