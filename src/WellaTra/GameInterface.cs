/*
 * Declares the abstract platform operations that WELLATRA forwards to through PlatformGame.game().
 * They cover SDK init, login and token checks, role and server events, goods and payment, exit,
 * and auxiliary views.
 */
namespace WellaTra
{
    /// <summary>
    /// The native platform bridge that WELLATRA calls into. Results come back asynchronously through
    /// callback or the Callback* methods on WELLATRA.
    /// </summary>
    public abstract class GameInterface
    {
        /// <summary>
        /// Settable result callback, separate from the resultCallback argument passed to initSDK.
        /// </summary>
        public OnResultCallback callback { get; set; }
        public abstract void  initSDK(OnResultCallback resultCallback);
        public abstract void  login();
        public abstract void  tokenVerify(bool success, string gameUid, string channelOid, string accessToken);
        public abstract void  enterServer(int serverId, string serverName);
        public abstract void  gameStarted(string roleId, string roleName, int roleLevel, string partyName, int balance, int vipLevel, long roleCreateTime);
        public abstract void  getHost();
        public abstract void  goodsData();
        public abstract void  roleCreate(string roleId, string roleName, int roleLevel, long roleCreateTime);
        /// <summary>
        /// Takes only the new level, which matches WELLATRA.RoleUpgrade passing roleLevel alone.
        /// </summary>
        public abstract void  roleUpgrade(int newRoleLevel);
        public abstract void  replaceOrder();
        public abstract bool  apiAvailable(int code);
        /// <summary>
        /// Paged history query; page and pageSize are passed as given.
        /// </summary>
        public abstract void  payHistory(int page, int pageSize);
        public abstract void  payHistoryView();
        /// <summary>
        /// Takes an explicit totalPrice, unlike pay(string, ...), which identifies goods by id
        /// only.
        /// </summary>
        public abstract void  payWilful(string goodsId, double totalPrice, string pushInfo, int balance, int vipLevel);
        public abstract void  pay(string goodsId, string pushInfo, int balance, int vipLevel);
        /// <summary>
        /// Overload reached from WELLATRA.pay(Goods, ...) and the obsolete Pay.
        /// </summary>
        public abstract void  pay(Goods goods, int balance, int vipLevel);
        public abstract void  exit();
        public abstract void  logout();
        public abstract void  switchUser();
        public abstract void  userCenter();
        public abstract void  serviceCenter();
        public abstract void  gameEvent(string eventId);
        public abstract void  fps(int fps);
        /// <summary>
        /// Called directly by WELLATRA.DoExit, whereas exit() is used by Exit together with a
        /// delegate for CallbackExitResult.
        /// </summary>
        public abstract void  killGame();
        public abstract void  showToast(string toast);
        public abstract void  isAuthention();
        public abstract void  showBindingView();
        public abstract void  otherVerify(string param);
        public abstract void  QRCancel();
        public abstract void  scan();
        public abstract void  currencyReqMet(string pluginId, string methodName, string param);
        public abstract void  channelExtend(string param1, string param2);
    }
}
