/*
 * Handles sign-in. The connection and login details the user entered are written to the static
 * Settings. The login and password are then read back and sent to ApiController for a token, and
 * DidUpdate is raised when the request finishes.
 */
using Newtonsoft.Json;
using System;

using GalteTec.Delegates;
using GalteTec.Models;
using GalteTec.Networks;
using GalteTec.Helpers;

namespace GalteTec.ViewModels
{
    public class AuthorizationVM : BaseVM
    {
		private string _token;

		public string Token
		{
			get
			{
                return _token;
			}
			set
			{
                _token = value;
			}
		}

		public override void Dispose()
		{
		}

        public void SaveUsersData(string url, string login, string password, string port, string portApi, string protocol)
        {
            Settings.ServerURL = url;
            Settings.LoginUser = login;
            Settings.PasswordUser = password;
            Settings.PortSocket = port;
            Settings.PortAPI = portApi;
            Settings.ProtocolSocket = protocol;
        }

        /// <summary>
        /// Submits the login form: saves what was entered and asks the server for a token
        /// </summary>
        public void GoToMenu(string url, string login, string password, string port, string portApi, string protocol)
        {
            SaveUsersData(url, login, password, port, portApi, protocol);
            Authorization();
        }

		public async void Authorization()
        {
            // Credentials are read from Settings rather than from parameters, so SaveUsersData
            // must run first, as GoToMenu ensures.
            TokenData tokData = await ApiController.Instance.Authorization(Settings.LoginUser, Settings.PasswordUser);
            this._token = tokData?.AccessToken;
			// DidUpdate fires even when no token came back; listeners tell failure by Token being
			// null.
			DidUpdate?.Invoke(this);
        }
    }
}
