/*
 * Shows the e-mail of the stored account from the local account table and the device identifier
 * kept in secure storage under the key "token", upper-cased. Both are read once, in the
 * constructor, which runs CheckUUID on a worker thread and waits for its result.
 */
using Prism.Mvvm;
using Prism.Navigation;

using ZenroZo.Data;
using ZenroZo.Model;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace ZenroZo.ViewModels
{
    public class AccountPageViewModel : ViewModelBase
    {

        private AccountTable _accountTable = new AccountTable();
        private string _email;
        
        private string _id;

        public AccountPageViewModel(INavigationService navigationService):base(navigationService)
        {
            
            Account account = _accountTable.GetAccount();

            // The null-conditional access leaves Email null when no account row is returned.
            Email = account?.ac_email;


            ID = Task.Run(async () => await CheckUUID()).Result?.ToUpper();
            
        }
        /// <summary>
        /// Reads the stored token; any exception from secure storage is swallowed and the empty
        /// string is returned, while a missing key yields null, which ?.ToUpper passes through as a
        /// null ID.
        /// </summary>
        private async Task<string> CheckUUID()
        {

            string oauthToken = "";
            try
            {
                oauthToken = await SecureStorage.GetAsync("token");
            }
            catch (System.Exception)
            {
                
                
            }

            return oauthToken;
        }

        public string Email {
            get { return _email; } 
            set { SetProperty(ref _email, value); } 
        }
        public string ID
        {
            get { return _id; }
            set { SetProperty(ref _id, value); }
        }
    }
}
