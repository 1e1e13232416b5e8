/*
 * Holds a user name and a password; both are set once through the constructor and can only be read
 * afterwards.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// ロガーユニットとの通信で使用するユーザー認証情報（アカウントとパスワード）
    /// </summary>
    internal class AccountInfo
    {
        public string UserName { get; private set; }

        public string Password { get; private set; }

        public AccountInfo(string userName, string password)
        {
            this.UserName = userName;
            this.Password = password;
        }
    }
}
