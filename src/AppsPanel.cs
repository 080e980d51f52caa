/*
 * Fills a layout with app tiles described by a remote XML file. Each time the panel is enabled,
 * Refresh clears earlier tiles, resets the layout position and starts two coroutines side by side.
 * One requests a web page and shows noInternetPanel if that request fails. The other downloads
 * configUrl, parses it and instantiates one appPrefab per row. Tiles are created during parsing,
 * so allTextDic is assigned only after all of them exist.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using System.Linq;
using System.Xml;
using System.Xml.Linq;


public class AppsPanel : MonoBehaviour
{
    [SerializeField]
    string configUrl;
    public GameObject appPrefab;
    private XmlDocument xmlDoc;
    private string xml;
    public GameObject noInternetPanel;

    [SerializeField]
    private Transform layoutParent;

    private Vector3 layoutParentOriginalPosition;

    List<Dictionary<string, string>> allTextDic;

    private string temporaryTextFileName = "appsRemote";

    void Awake()
    {
        // A copy of the starting position, which Refresh restores.
        layoutParentOriginalPosition = layoutParent.GetComponent<RectTransform>().localPosition;
    }

    // Start is called before the first frame update
    void Start()
    {
        if (configUrl.Length == 0)
        {
            Debug.Log("!!! MISSING CONFIG LINK");
            return;
        }
    }

    private void OnEnable()
    {
        Refresh();    
    }
    // Update is called once per frame
    void Update()
    {
        
    }


    public List<Dictionary<string, string>> parseFile()
    {

        // Expects a document root holding row elements, each with at least two string children:
        // the store link first, then the icon URL. ElementAt throws on a row with fewer.
        XDocument doc = XDocument.Parse(xmlDoc.OuterXml);
       
        IEnumerable<XElement> records =
        doc.Element("document").Elements("row");

        List<Dictionary<string, string>> everything_data =
           new List<Dictionary<string, string>>();

        foreach (var record in records)
        {
            var fields = record.Elements("string");

            Dictionary<string, string> result = new Dictionary<string, string>();

            result.Add("storeLink", fields.ElementAt(0).Value);
            result.Add("iconLink", fields.ElementAt(1).Value);
            everything_data.Add(result);
            CreateApp(result);
        }

        return everything_data;
    }

    private void CreateApp(Dictionary<string, string> dic)
    {
        GameObject go = Instantiate(appPrefab);

        // SetParent keeps world scale by default, so the local scale is set back to 1 afterwards.
        go.transform.SetParent(layoutParent);
        go.transform.localScale = new Vector3(1f,1f,1f);

        go.GetComponent<AppPrefabScript>().CreateApp(dic["storeLink"], dic["iconLink"]);
    }

    IEnumerator checkInternetConnection()
    {
        WWW www = new WWW("http://google.com");
    yield return www;
        if (www.error != null)
        {
             noInternetPanel.SetActive(true);
        }
        else
        {
            Debug.Log("error == null");
       }
    }

    IEnumerator LoadConfig()
    {
        Debug.Log("load config");
        WWW www = new WWW(configUrl);
        yield return www;
        if (www.error != null)
        {
            // A failed config download ends here with no message; only checkInternetConnection
            // shows the offline panel.
            yield break;
        }

        Debug.Log("loadconfig no error");

        string xml = www.text;
        Debug.Log("THIS IS THE XML: "+ xml);

        xmlDoc = new XmlDocument();
        // With no resolver, LoadXml does not fetch external DTDs or entities the text refers to.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(xml);

        allTextDic = parseFile();


    }

    public void Refresh()
    {
        Debug.Log("layourParent childcount: "+ layoutParent.childCount);
        layoutParent.gameObject.SetActive(true);
      int childCount = layoutParent.childCount;
        if (childCount > 0)
        {
            // Walks backwards down to index 1, so the child at index 0 is kept.
            for (int i = childCount - 1; i > 0; i--)
            {
                Destroy(layoutParent.GetChild(i).gameObject);
             }
        }
        layoutParent.GetComponent<RectTransform>().localPosition = layoutParentOriginalPosition;
        noInternetPanel.SetActive(false);


        StartCoroutine(checkInternetConnection());
        // The config load does not wait for the connection check; both requests run at once.
        StartCoroutine(LoadConfig());
    }
}
