/*
 * Drives the bridge for testing. On Start it picks one of the two init calls and then sends a
 * fixed billing config. Its parameterless public methods, a shape UI events can call, each forward
 * one bridge call with fixed sample arguments.
 */
using UnityEngine;

public class test : MonoBehaviour {
    /// <summary>
    /// Must be assigned before Start runs, because Start calls through it unconditionally and would
    /// throw on null.
    /// </summary>
    public Apiobject myapi;
    public bool ismycardversion = false;
    public string serverid = "1";
    public string share_url = string.Empty;

    // Use this for initialization
    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {

        // Only one init call is made per run, chosen by ismycardversion, and it always reaches
        // Java before BillingConfig.
        if(ismycardversion)
            myapi.InitMycardVersion();
        else
            myapi.InitGoogleVersion();

        myapi.BillingConfig("1", "1", "韃靼達");
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// On Android, streamingAssetsPath points inside the APK and cannot be read with System.IO. The
    /// file is fetched with WWW and copied to persistentDataPath to get a plain path; on other
    /// platforms the streaming path is returned directly.
    /// </summary>
    string readlpath(string file)
    {
        string Path = string.Empty;
        if (Application.platform == RuntimePlatform.Android)
        {
            string path = System.IO.Path.Combine(Application.streamingAssetsPath, file);
            WWW reader = new WWW(path);
            // Spins on the calling thread until loading completes, so the bytes read next are
            // whole.
            while (!reader.isDone) { }

            // 將圖片存到資料夾
            string temp = Application.persistentDataPath + "/" + file;
            System.IO.File.WriteAllBytes(temp, reader.bytes);
            Path = temp;
        }
        else
        {
            Path = System.IO.Path.Combine(Application.streamingAssetsPath, file);
        }
        return Path;
    }

    public void Login()
    {
        myapi.Login();
    }

    public void Logout()
    {
        myapi.Logout();
    }

    public void billing_item001()
    {
        //買商品 (點數:30)
        myapi.MycardBilling("point", "1", "{\"item\":\"com.jaldarex.PB.mycard_gold_30\"}");
    }

    public void billing_item002()
    {
        //買商品 (點數:50)
        myapi.MycardBilling("point", "1", "{\"item\":\"com.jaldarex.PB.mycard_gold_50\"}");
    }

    public void billing_item003()
    {
        //買商品 (點數:100)
        myapi.MycardBilling("point", "1", "{\"item\":\"com.jaldarex.PB.mycard_gold_100\"}");
    }

    public void share1()
    {
        myapi.showFacebookShareLink(share_url);
    }

    public void share2()
    {
        // Each image is copied out first, so the Java side receives two real file paths.
        string[] img_url = new string[2];
        img_url[0] = readlpath("20180514_03.jpg");
        img_url[1] = readlpath("20180509_06.jpg");
        myapi.showFacebookSharePhotos(img_url);
    }

    public  void isGuestAccount()
    {
        Debug.Log(string.Format("Is Guest?:{0}", myapi.getAccountGuestOrNot()));
    }

    public void setPurchase()
    {
        myapi.setPurchase("treasure_50", "TW", 50, "{\"orderId\":\"12999763169054705758.1371079406387615\",\"packageName\":\"com.example.app\",\"productId\":\"exampleSku\",\"purchaseTime\":1345678900000,\"purchaseState\":0,\"developerPayload\":\"bGoa+V7g/yqDXvKRqq+JTFn4uQZbPiQJo4pf9RzJ\",\"purchaseToken\":\"rojeslcdyyiapnqcynkjyyjh\"}", "SIGNATURE_CODE");
    }

    public void setEvent()
    {
        myapi.setEvent("mission_01", new string[] { "start", "completed" }, new string[] { "{\"timestamp\":234234234234}", "{\"level\":50,\"deadcount\":3,\"timestamp\":12321312324}" });
    }
}
