/*
 * Starts the TalkingDataGA session once per app run, guarded by UserInfo.IsEnable, and offers
 * public methods that send fixed values through its account, currency, item and mission calls. It
 * also handles a payment result string that can unlock the magic avatar and ends the session on
 * quit. On Android, in the gameplay scene, it passes Back and Menu key presses to JSData.
 */
using UnityEngine;
using Assets.Plugins.JSDataSDK;
using UnityEngine.SceneManagement;

public class TDData : MonoBehaviour
{

    public static TDData instance = null;
    private TDGAAccount account;

    void Awake()
    {
        if(!UserInfo.IsEnable)
        {
            TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", "HUAWEI");
            TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
            
            Debug.Log("C而是");
            // Only the first TDData to run Awake is assigned here; later copies leave instance
            // pointing at the first.
            instance = this;
            UserInfo.IsEnable = true;
        }
        
    }

    public void setAccount()
    {
        account = TDGAAccount.SetAccount(string.Empty);
    }

    public void setAccountType()
    {
        // account is set only by setAccount, so each account setter does nothing until setAccount
        // has been called.
        if (account != null)
        {
            account.SetAccountType(AccountType.ND91);
        }
    }

    public void setAccountName()
    {
        if (account != null)
        {
            account.SetAccountName(string.Empty);
        }
    }

    public void setLevel()
    {
        if (account != null)
        {
            account.SetLevel(1);
        }
    }

    public void setGender()
    {
        if (account != null)
        {
            account.SetGender(Gender.MALE);
        }
    }

    public void setAge()
    {
        if (account != null)
        {
            account.SetAge(1);
        }
    }

    public void setGameServer()
    {
        if (account != null)
        {
            account.SetGameServer(string.Empty);
        }
    }

    public void onChargeRequest()
    {
        TDGAVirtualCurrency.OnChargeRequest("订单号order01", "iap", 10, "CH", 10, "PT");
    }

    public void onChargeSuccess()
    {
        TDGAVirtualCurrency.OnChargeSuccess(string.Empty);
    }

    public void onReward()
    {
        TDGAVirtualCurrency.OnReward(0.2f, "d");
    }

    public void onPurchase()
    {
        TDGAItem.OnPurchase("dd", 1, 0.2f);
    }

    public void onUse()
    {
        TDGAItem.OnUse("ss", 1);
    }

    public void onBegin()
    {
        TDGAMission.OnBegin("1222");
    }

    public void onCompleted()
    {
        TDGAMission.OnCompleted("1234");
    }

    public void onFailed()
    {
        TDGAMission.OnFailed("dsdd","ddd");
    }

    void OnDestroy()
    {
    }
    void OnApplicationQuit()
    {
        TalkingDataGA.OnEnd();
        Debug.Log("onDestroy" + JSData.isStart);
    }

    //活动回调
    public void onPaySucess(string str)
    {
        Debug.Log(str);
        // Only an exact match of the result string unlocks the avatar; any other string is just
        // logged.
        if (str == "支付成功")
        {
			IAPpay.iPay.GetCharacter();
            GameStateSingleton.Instance.BuyAvatar("magic");
			
        }
    }

    void Update()
    {

        // Keys are handled only in the gameplay scene and only while JSData.isStart is false.
        if(SceneManager.GetActiveScene().name== "gameplay" && !JSData.isStart)
        {
            if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
            {
                // The analytics session is ended before JSData's exit call.
                TalkingDataGA.OnEnd();
                JSData.inst.exit();
            }
            if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Menu))
            {
                JSData.inst.onstop();
            }
        }

    }
}
