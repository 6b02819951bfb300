using System;
using UnityEngine;

namespace WellaTra
{
	//Android平台下游戏接口封装
	public class GameInterfaceImplAndroid : GameInterface
	{
		AndroidJavaClass javaClass;

		public GameInterfaceImplAndroid()
		{
			// Every SDK call goes to a static method of this Java class, so the method names below
			// must match its names and parameter types exactly.
			javaClass = new AndroidJavaClass("com.welmeria.mgp.sdk.platform.api.unity.GameBridge");
		}
		/// <summary>
		/// Exceptions from the Java side are logged and not rethrown; the caller then gets
		/// default(T), so apiAvailable returns false when the call itself fails.
		/// </summary>
		private T SDKStaticCall<T>(string method, params System.Object[] param)
		{
			try {
				return javaClass.CallStatic<T>(method, param);
			} catch (Exception e) {
				Debug.LogError (e);
			}
			return default(T);
		}

		/// <summary>
		/// Same as above without a result; a failure is only logged, so the caller sees no
		/// difference from a call that went through.
		/// </summary>
		private void SDKStaticCall(string method, params System.Object[] param)
		{
			try {
				javaClass.CallStatic (method, param);
			} catch (Exception e) {
				Debug.LogError (e);
			}
		}

		//0 :	初始化成功
		//310 : 初始化失败
		public override void initSDK(OnResultCallback resultCallback)
		{
			// The callback is stored and the ResultCallback object is created before calling
			// initSDK, so SDK results have a receiver; onCommonResult throws while callback is
			// null.
			this.callback = resultCallback;
			ResultCallback.InitCallback ();
			SDKStaticCall("initSDK");
		}

		//登录
		//301 : 登录成功
		//311 : 登录失败
		public override void login()
		{
			SDKStaticCall("login");
		}

		//Token验证
		//302:登录信息验证成功
		//312:登录信息验证失败
		//@param success true验证成功，false验证失败
		//@param gameUid 游戏方的帐号Id
		//@param channelOid 渠道方的帐号Id
		//@param accessToken 渠道方的TOKEN
		public override void tokenVerify(bool success, string gameUid, string channelOid, string accessToken)
		{
			// Arguments cross to Java in this order and with these types: one bool, then three
			// strings.
			SDKStaticCall("tokenVerify", success,gameUid,channelOid,accessToken);
		}

		//进入游戏服务器
		//无
		//@param serverId 服务器Id
		//@param serverName 服务器名称
		public override void enterServer(int serverId, string serverName)
		{
			// serverId is passed as an int, so the Java method must take an int in this position.
			SDKStaticCall("enterServer", serverId,serverName);
		}

		//游戏开始
		//@param roleId 角色Id
		//@param roleName 角色名称
		//@param roleLevel 角色等级
		//@param partyName 公会名称
		//@param balance 账户余额
		//@param vipLevel 玩家VIP等级
    	//@param roleCreateTime 角色创建时间(角色创建的时间必须是角色创建以后的时间,不能是注册角色以前的时间)
		public override void gameStarted(String roleId, String roleName, int roleLevel, String  partyName,
		                                 int balance, int vipLevel, long roleCreateTime)
		{
			SDKStaticCall("gameStarted", roleId,roleName,roleLevel,partyName,balance,vipLevel,roleCreateTime);
		}

		//获取gateway host
		//@return gateway地址,以不带分隔符"/"结尾，如"http://127.0.0.1:10800"
		public override void getHost()
		{
			SDKStaticCall("getHost");
		}
		
		//获取goods数据 专瑞用
		//200渠道商品列表
		//201渠道商品列表出错
		public override void goodsData()
		{
			SDKStaticCall("goodsData");
		}

		//角色创建
		//无
		//@param roleId 角色Id
		//@param roleName 角色名称
		//@param roleLevel 角色等级
    	//@param roleCreateTime 角色创建时间(角色创建的时间必须是角色创建以后的时间,不能是注册角色以前的时间)
		public override void roleCreate(String roleId, String roleName, int roleLevel, long roleCreateTime)
		{
			SDKStaticCall("roleCreate", roleId,roleName,roleLevel,roleCreateTime);
		}

		//角色升级
		//无
		//@param newRoleLevel 角色新的等级
		public override void roleUpgrade(int newRoleLevel)
		{
			SDKStaticCall("roleUpgrade", newRoleLevel);
		}

		//设置新的订单在UI中最先显示
		public override void replaceOrder()
		{
			SDKStaticCall("replaceOrder");
		}

		//判断某个方法是否可以调用 备用
		//@param code int类型
		//@return 布尔值 true 可以调用 或者 false 不可以调用
		//该方法暂时没有使用 这是个备用方法
		public override bool apiAvailable(int code)
		{
			return SDKStaticCall<bool>("apiAvailable",code);
		}

		//消费历史记录列表信息
		//@param page int 请求第几页
    	//@param pageSize int 每页记录条数
		public override void payHistory(int page, int pageSize)
		{
			SDKStaticCall("payHistory", page,pageSize);
		}

		//消费历史记录
		public override void payHistoryView()
		{
			SDKStaticCall("payHistoryView");
		}

		//任意金额充值
		//@param goodsId  字符串(必须项) 游戏方提供的商品id，当玩家购买虚拟商品时，SDK发货时会回传该id
		//@param totalPrice   字符串(必须项) 平台需要进行用户付款的金额，单位为元，支持两位小数。该金额是游戏方与渠道商后台实际结算时计费价格。
		//@param pushInfo 字符串(必须项) 硬核联盟平台提供的CP端测试充值订单的特征标识(订单示例：pushInfo = 21661232843_1) (必须设置不能为空)
		//@param balance int (必须项)用户账户余额
		//@param vipLevel int (必须项)用户VIP等级
		public override void payWilful(string goodsId, double totalPrice, string pushInfo, int balance, int vipLevel)
		{
			Debug.LogError(goodsId + totalPrice + pushInfo + balance + vipLevel);
			SDKStaticCall("payWilful", goodsId, totalPrice, pushInfo, balance, vipLevel);
		}

		//充值下单
		//201 : 支付成功
		//211 : 支付失败
		//212 : 支付线程结果未知
		//@param goodsId 游戏方提供的商品Id，当玩家购买虚拟商品时，SDK发货时会回传该Id
		//@param pushInfo 硬核联盟提供的被测CP方充值订单的特征标识
		//@param balance 用户账户余额
		//@param vipLevel 用户VIP等级
		public override void pay(string goodsId, string pushInfo, int balance, int vipLevel)
		{
			SDKStaticCall("pay", goodsId, pushInfo, balance, vipLevel);
		}

		//弃用方法
		public override void pay(Goods goods, int balance, int vipLevel)
		{
			// The Goods fields go across positionally as eleven arguments; the Java "pay" overload
			// is matched by this count and these types, so changing the order or types breaks the
			// match.
			SDKStaticCall("pay", goods.getGoodsName(), goods.getGoodsNumber(), goods.getGoodsId(), goods.getGoodsRegisterId(), 
                goods.getGoodsPrice(), goods.getGoodsIcon(), goods.getGoodsDescribe(), 
                goods.getPushInfo(), goods.getType(), balance, vipLevel);
		}

		//退出
		//401 : 显示
		//402 : 关闭
		//非SDKTest环境下，必须接入，游戏方使用　
		public override void exit()
		{
			SDKStaticCall("exit");
		}

		//账号登出
		//521 : 登出成功
		//522 : 登出失败
		//必须接入，游戏方使用
		public override void logout()
		{
			SDKStaticCall("logout");
		}

		//切换账户
		//无
		public override void switchUser()
		{
			SDKStaticCall("switchUser");
		}

		//悬浮球帐户中心
		//511 : 显示成功
		//512 : 显示失败
		//必须接入，游戏方使用
		//非测试环境下，必须接入此接口。如果需要增加显示，游戏端请私信硬核联盟平台
		public override void userCenter()
		{
			SDKStaticCall("userCenter");
		}

		//客服中心
		//无
		public override void serviceCenter()
		{
			SDKStaticCall("serviceCenter");
		}

		//自定义数据统计
		//无
		//自定义数据统计    在硬核联盟申请开通该统计功能，并且获取游戏方eventId，具体参数
        //自定义数据统计说明如下：游戏中没有映射  游戏服务器 到  移动数据监测服务器的服务器counterId.
        //这样游戏服务器就会不知道发送socket请求到哪一个counterId中去 会发送失败.
        //所以可以用下面的方法进行测试： 超级祭坛 1060001   测长城 1060002 
		public override void gameEvent(string eventId)
		{
			SDKStaticCall("gameEvent", eventId);
		}

		//FPS统计
		//无
		//公司FPS统计    在硬核联盟申请开通该统计功能，统计游戏FPS信息
		public override void fps(int fps)
		{
			SDKStaticCall("fps", fps);
		}

		//kill game
		//无
		public override void killGame()
		{
			SDKStaticCall("killGame");
		}


		//显示Toast信息
		//无
		//供测试人员测试时使用
		public override void showToast(string toast)
		{
			SDKStaticCall("showToast", toast);
		}

		//QQ认证查询
		//505	认证信息显示成功(认证过的直接返回了SDK)
		//515	认证信息显示失败
		public override void isAuthention()
		{
			SDKStaticCall("isAuthention");
		}

		//QQ认证画面弹出
		//503 : 认证界面显示成功
		//513 : 认证界面现实失败
		public override void showBindingView()
		{
			SDKStaticCall("showBindingView");
		}

		//其他接口
		public override void otherVerify(string param)
		{
			SDKStaticCall("otherVerify" ,param);
		}

		/// <summary>
		/// Left empty: no SDK call is made for this on Android.
		/// </summary>
		public override void QRCancel()
		{
		}

		public override void scan()
		{
			// Scanning goes through the generic currencyReqMetJson entry, the same one
			// currencyReqMet uses, with fixed plugin and method names.
			SDKStaticCall("currencyReqMetJson", "ScanCodePlugin", "StartScanCode", "StartScanCode");
		}

		public override void currencyReqMet(string pluginId, string methodName, string param)
		{
			SDKStaticCall("currencyReqMetJson", pluginId, methodName, param);
		}

		public override void channelExtend(string param1, string param2)
		{
			SDKStaticCall("channelExtend", param1, param2);
		}
	}
}
