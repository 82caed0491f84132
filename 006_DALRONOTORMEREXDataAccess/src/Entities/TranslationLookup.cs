/*
 * Entity row naming a table and a column as strings, under an ID that Translation rows carry in
 * TranslationLookupID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Infrastructure;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class TranslationLookup
    {
        public int ID { get; set; }
        public string LookupTableName { get; set; }
        public string ColumnName { get; set; }
    }
}
