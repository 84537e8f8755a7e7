/*
 * Load test that, at Start, starts 1000 threads; each builds its own NetworkManager, registers a
 * receive handler and connects to a fixed host and port.
 */
using UnityEngine;

public class TestNet : MonoBehaviour
{
    void Start()
    {
        testSomeThead();
    }

    void Update()
    {
    }


    void testSomeThead()
    {
        for (int i = 0; i < 1000; i++)
        {
            // The catch covers only thread creation and start; exceptions thrown inside createNet
            // occur on the new thread, outside this try.
            try
            {
                System.Threading.Thread thread = new System.Threading.Thread(createNet);
                thread.Start();
            }
            catch (System.Exception)
            {
            }
        }
    }


    private void createNet()
    {
        UnityNetwork.NetworkManager _manager = new UnityNetwork.NetworkManager();
        _manager.AddHandler("receiveMessage", onReceiveMessage);
        _manager.initNetWork("192.168.1.131", 12001);
    }


    private void onReceiveMessage(UnityNetwork.NetPacket packet)
    {
        Debug.Log("Recevie Sever");
    }
}
