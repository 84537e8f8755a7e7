/*
 * Turns a held press into repeated clicks. OnPressed and OnReleased are called from outside and
 * switch a flag on and off. While the flag is on, Update passes this button's GameObject to the
 * ClickButtonEffect of the first open panel it finds, checking four panels in a fixed order.
 */
using UnityEngine;

public class ButtonMonitorTrigger : MonoBehaviour
{
    private bool pressed = false;
    private float pressedTime;

    void Start()
    {

    }

    void Update()
    {
        // OnPressed stamps pressedTime, so the first forwarded click comes 0.2 s after the press,
        // not at once. Only one panel is served per tick, the first match in the order shown.
        if (pressed == true && Time.time - pressedTime >= 0.2f)
        {
            //商店购买
            if (GameObject.Find("BuyShopGoodsPanel(Clone)") != null)
            {
                BuyShopGoodsPageControl buyShopGoodsPageControl = GameObject.Find("BuyShopGoodsPanel(Clone)").GetComponent<BuyShopGoodsPageControl>();
                buyShopGoodsPageControl.ClickButtonEffect(gameObject);
            }
            //自选卡包
            else if (GameObject.Find("OpenManyPropPanel(Clone)") != null)
            {
                OpenManyPropPageControl openManyPropPageControl = GameObject.Find("OpenManyPropPanel(Clone)").GetComponent<OpenManyPropPageControl>();
                openManyPropPageControl.ClickButtonEffect(gameObject);
            }
            //兑换金币
            else if (GameObject.Find("SellWindow1(Clone)") != null)
            {
                ExchangeCoinsPageControl exchangeCoinsPageControl = GameObject.Find("SellWindow1(Clone)").GetComponent<ExchangeCoinsPageControl>();
                exchangeCoinsPageControl.ClickButtonEffect(gameObject);
            }
            //购货
            else if (GameObject.Find("SellWindow3(Clone)") != null)
            {
                BuySellItemPageControl buySellItemPageControl = GameObject.Find("SellWindow3(Clone)").GetComponent<BuySellItemPageControl>();
                buySellItemPageControl.ClickButtonEffect(gameObject);
            }

            // The timer restarts even when no panel was found, so holding continues to fire every
            // 0.2 s from here until OnReleased clears the flag.
            pressedTime = Time.time;
        }
    }

    public void OnPressed()
    {
        pressed = true;
        pressedTime = Time.time;
        Debug.Log("pressed  ");
    }

    public void OnReleased()
    {
        pressed = false;
        Debug.Log("OnReleased  ");
    }
}
