using UnityEngine;

// расширенный вывод работ для зданий из нескольких элементов
public class GUIInfoElementLineIco : MonoBehaviour
{
    // ссылки иконки с группами ресурсов
    public GUIElementBank[] icons;
    // объект группы
    public Transform trIcons;
	public Renderer titleRender;
	
	public MeshFilter titleMeshFilter;
	public Mesh[] listTitleMesh;
	
	void Start()
	{
		Show = false;
	}

    // установка групп ресурсов с количеством и их цвета
    public void Set(Goods[] goods, int[] nums, MGUINumberColor numCol, int textTitleID)
    {
        Show = true;
		
		SetTitle(textTitleID);
        
        // Every icon is emptied first, so icons left over from a longer earlier list do not stay
        // filled.
        ClearText();
        // goods and nums are parallel. icons needs at least goods.Length entries.
        for (int i=0; i<goods.Length; i++)
        {
            icons[i].Set(goods[i], nums[i], numCol);
        }
	}
    
	// установка заголовка
	public void SetTitle(int id)
	{
		// id is a zero-based index into listTitleMesh.
		titleMeshFilter.mesh = listTitleMesh[id];
	}
	
	// показывать объект или убрать использования объекта
	public bool Show
	{
		set
		{
			titleRender.enabled = value;
			if (!value) 
			{
				ClearText();
			}
		}
	}
	
	// очистить все каунтеры
	private void ClearText()
	{
        for (int i=0; i<icons.Length; i++) icons[i].Clear();
	}
}
