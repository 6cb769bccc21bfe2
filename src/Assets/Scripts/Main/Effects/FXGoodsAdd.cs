/*
 * Floating popup that shows a goods icon and an amount. Add spawns it, places it over a world
 * point as seen through the GUI camera, and stores the goods, the amount and a target position.
 * Start applies the goods and amount and schedules destruction after 1.5 seconds, while Update
 * drifts the popup upward toward the target.
 */
using UnityEngine;

public class FXGoodsAdd : MonoBehaviour 
{
    public Goods[] goodsMeshIco;
    public Mesh[] meshIco;
    public MeshFilter icoMeshFilter;

	public MGUINumberCollectionLine number;
	
	private Goods startGoods;
	private int   startNum;

	private Transform _transform;
	private Vector3 moveToV3;
	private void Awake()
	{
		_transform = transform;
	}
	private void Start()
    {
		// Goods.None leaves the prefab's icon and number unchanged.
		if (startGoods != Goods.None)
		    Set(startGoods, startNum);
        Destroy(gameObject, 1.5f);
    }
	private void Update()
	{
		_transform.position = Vector3.Lerp(_transform.position, moveToV3, 3 * Time.deltaTime);
	}

	private void Set(Goods g, int num)
	{
        // The icon comes from the entry whose goods matches; with no match, the prefab mesh is
        // kept.
        for (int i = 0; i < goodsMeshIco.Length; i++)
        {
            if (goodsMeshIco[i] == g)
            {
                icoMeshFilter.mesh = meshIco[i];
            }
        }

        number.SetNumber(num);
	}
	private void Active(Goods goods,int i)
	{
		startGoods = goods;
		startNum   = i;
	}

	public static void Add(Goods goods, int i, Vector3 pos)
	{
        // spawn
        GameObject g = (GameObject)Instantiate(ControllerGamePref._this.prefFXGoodsAdd);

        // The main camera projects the world point to the screen, then a ray from the GUI camera
        // through that pixel places the popup 50 units along it.
        Vector3 pos2 = Camera.main.WorldToScreenPoint(pos);
        Camera c = GameObject.FindGameObjectWithTag(Tags.CameraGUI).GetComponent<Camera>();
        Ray r = c.ScreenPointToRay(pos2);
        g.transform.position = r.GetPoint(50);

        FXGoodsAdd f = g.GetComponent<FXGoodsAdd>();
		f.Active(goods, i);
		// The target sits 1.5 units above the spawn point.
		f.moveToV3 = g.transform.position + new Vector3(0, 1.5f, 0);
	}
}
