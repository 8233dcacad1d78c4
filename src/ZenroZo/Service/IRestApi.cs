using System.Collections.Generic;
using System.Threading.Tasks;
using ZenroZo.Model;
using Refit;

namespace ZenroZo.Service
{
    /// <summary>
    /// Refit fills each placeholder from the argument of the same name. Year is sent as a string
    /// even though WheelSizeYear holds ints. GetAllInformationVehicle and GetAllVehicle call the
    /// same route and differ only in the model the response is read into.
    /// </summary>
    public interface IRestApi
    {
        /// <summary>
        /// API for the Car "Make"
        /// </summary>
        [Get("/makes/?user_key={key}")]
        Task<List<WheelSizeMake>> GetAllMakes(string key);

        /// <summary>
        /// API for the Car "Year"
        /// Use "Make" API to retrieve the make slug query.
        /// </summary>
        [Get("/years/?user_key={key}&make={make}")]
        Task<List<WheelSizeYear>> GetAllYears(string key, string make);

        /// <summary>
        /// API for the Car "Model"
        /// Use "Make" and "Year" API to retrieve the make slug and year query.
        /// </summary>
        [Get("/models/?user_key={key}&make={make}&year={year}")]
        Task<List<WheelSizeModel>> GetAllModel(string key, string make, string year);

        /// <summary>
        /// Search Vehicle by "Make", "Year" and "Model" to list the available "Engine" values.
        /// </summary>
        [Get("/search/by_model/?user_key={key}&make={make}&model={model}&year={year}")]
        Task<List<WheelSizeEngine>> GetAllEngine(string key, string make, string model, string year);

        /// <summary>
        /// Search Vehicle by "Make", "Year", "Model" and input the value of "Engine" as "trim".
        /// If some "Engine" value is empty or null, please use "Make", "Model" and "Year", only.
        /// </summary>
        [Get("/search/by_model/?user_key={key}&make={make}&model={model}&year={year}&trim={trim}")]
        Task<List<WheelSizeEngine>> GetAllInformationVehicle(string key, string make, string model, string year, string trim);

        /// <summary>
        /// Search Vehicle by "Make", "Year", "Model" and input the value of "Engine" as "trim".
        /// If some "Engine" value is empty or null, please use "Make", "Model" and "Year", only.
        /// </summary>
        [Get("/search/by_model/?user_key={key}&make={make}&model={model}&year={year}&trim={trim}")]
        Task<List<WheelSizeVehicle>> GetAllVehicle(string key, string make, string model, string year, string trim);
    }
}
