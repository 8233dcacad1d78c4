using System.Collections.Generic;
using System.Linq;
using ZenroZo.Model;

namespace ZenroZo.Data
{   
    public class FavoriteTable
    {
        public FavoriteTable()
        {
        }

        /// <summary>
        /// Get the List<Favorites> from the Database.
        /// </summary>
        public List<Favorite> GetFavoriteList()
        {
            return App.Database._database.Table<Favorite>().ToList();
        }
        /// <summary>
        /// Get the List<Favorites> from the Database with parameter Make, Year, Model and Engine.
        /// </summary>
        public List<Favorite> GetFavoriteListSlug(string make, string year, string model, string engine)
        {
            // Placeholders run make, model, year, engine, so the arguments are passed in that
            // order, not in the parameter order.
            return App.Database._database.Query<Favorite>("SELECT * FROM Favorite WHERE fav_Make = ? and fav_Model = ? and fav_Year = ? and fav_Engine = ?", make, model, year, engine);
        }
        /// <summary>
        /// Get the List<Favorites> from the Database with parameter Make, Year, Model and Engine.
        /// </summary>
        public List<Favorite> GetFavorite(string make, string year, string model, string engine)
        {
            // Same query and binding order as GetFavoriteListSlug.
            return App.Database._database.Query<Favorite>("SELECT * FROM Favorite WHERE fav_Make = ? and fav_Model = ? and fav_Year = ? and fav_Engine = ?", make, model, year, engine);
        }
        /// <summary>
        /// Insert a new Favorite in the Database.
        /// </summary>
        public int insertFavorite(Favorite _favorite)
        {
            // sqlite-net writes the auto-incremented fav_ID back into the passed object.
            return App.Database._database.Insert(_favorite);
        }
        /// <summary>
        /// Delete a Favorite from the Database.
        /// </summary>
        public int deleteFavorite(Favorite _favorite)
        {
            // Matches on make, year, model, engine and tire rather than fav_ID. When several rows
            // match, only the first is deleted.
            var itemToDelete = App.Database._database.Table<Favorite>().Where(x => x.fav_Make == _favorite.fav_Make && x.fav_Year == _favorite.fav_Year && x.fav_Model == _favorite.fav_Model && x.fav_Engine == _favorite.fav_Engine && x.fav_Tire == _favorite.fav_Tire).FirstOrDefault();
            return App.Database._database.Delete(itemToDelete);
        }
    }
}
