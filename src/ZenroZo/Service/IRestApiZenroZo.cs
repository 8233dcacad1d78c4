using System.Threading.Tasks;
using Refit;

namespace ZenroZo.Service
{
    /// <summary>
    /// GetActivationCode expects the response body to parse as an int.
    /// </summary>
    public interface IRestApiZenroZo
    {
        /// <summary>
        /// API to retrieve Activation Cod to the new account registration form.
        /// </summary>
        [Get("/procutusers/Email?email={email}")]
        Task<int> GetActivationCode(string email);
    }
}
