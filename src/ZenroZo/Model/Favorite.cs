/*
 * SQLite row for a saved vehicle favorite, mapped to the Favorite table. fav_ID is assigned by the
 * database on insert because it is AutoIncrement.
 */
using SQLite;

namespace ZenroZo.Model
{
    [Table("Favorite")]
    public class Favorite
    {
        [AutoIncrement, Column("fav_ID"), PrimaryKey]
        public int fav_ID { get; set; }
        [Column("fav_Make")]
        public string fav_Make { get; set; }
        [Column("fav_Year")]
        public int fav_Year { get; set; }
        [Column("fav_Model")]
        public string fav_Model { get; set; }
        [Column("fav_Engine")]
        public string fav_Engine { get; set; }
        /// <summary>
        /// FavoriteTable.deleteFavorite also matches on fav_Tire, but its lookup queries compare
        /// only make, model, year and engine.
        /// </summary>
        [Column("fav_Tire")]
        public string fav_Tire { get; set; }
        [Column("fav_MakeSlug")]
        public string fav_MakeSlug { get; set; }
        [Column("fav_YearSlug")]
        public int fav_YearSlug { get; set; }
        [Column("fav_ModelSlug")]
        public string fav_ModelSlug { get; set; }
        [Column("fav_EngineSlug")]
        public string fav_EngineSlug { get; set; }
        [Column("fav_TireSlug")]
        public string fav_TireSlug { get; set; }
    }
}
