using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class CTileManager : MonoBehaviour
{
    public int lv;
    public GameObject[] winImage;

    //이벤트 공지 창
    public GameObject eCanvas;
    public int id;
    [SerializeField]
    private GameObject[] _tilePrefabs;  //바닥 타일 프리팹

    [SerializeField]
    private Vector2 _xAndYOffset;   //timemanager 에 있는 x offset, y offset 값에 따라서 x y 위치 

    public float _tileSize; //타일의 크기

    void Start()
    {
        // Starts at 0 because CreateTiles raises lv before loading, so level 1 loads first.
        lv = 0;
        // Returns 0 when the key is absent, which selects tiletypes.
        id = PlayerPrefs.GetInt("id");
        CreateTiles();
    }  

    public void CreateTiles()
    {
        lv++;
        Terase(); //방금전 만들어 졌던 타일 제거
        CreateMap(lv); //레벨에 맞는 맵 제작
    }
    public void Terase()  //timemanager가 가지고 있는 자식개체들 제거 >>제거하는 이유는 레벨에 맞는 맵을 새로이 불러오기 위해서
    {
        List<GameObject> tChildList = new List<GameObject>();
        foreach (Transform cT in transform)//자신에게 속한 모든 자식개체들 불러오기 
        {
            tChildList.Add(cT.gameObject);
        }
        // Children are collected before destroying. Destroy takes effect at the end of the frame,
        // so old and new tiles coexist until then.
        tChildList.ForEach(ch => Destroy(ch)); //개체들 제거
    
        
    }

    private void CreateMap(int lv) //map의 정보(width,height)를 불러오는 함수
    {
        // For lv 2 this loads "CTileInfo2". A missing file leaves textAsset null.
        TextAsset textAsset = (TextAsset)Resources.Load("CTileInfo" + lv); //파일 불러오기 
        CTileInfo _tileMapInfo = JsonUtility.FromJson<CTileInfo>(textAsset.text); //타일 방식으로 저장하기

        Vector2 offset = (Vector2)transform.position + _xAndYOffset; //offset 값 전역화

        CPathFinder finder = new CPathFinder(); //pathfinder 생성 
        
        for (int x = 0; x < _tileMapInfo.width; x++)//x만큼 생성
        {
            for (int y = 0; y < _tileMapInfo.height; y++)//y만큼 생성
            {
                CTileBase tile=null;

                
                // id 0–3 uses tiletypes, 4–7 tiletypes1, and 8 and above tiletypes2.
                if (id < 4)
                {
                    // Row-major index: width 10, x 3, y 2 gives 23. Rows go downward through -y.
                    tile = CreateTile(_tilePrefabs[int.Parse(_tileMapInfo.tiletypes[(y * _tileMapInfo.width) + x])], offset + new Vector2(x * _tileSize, -y * _tileSize));
                }
                if (id >= 4 && id < 8)
                {
                    tile = CreateTile(_tilePrefabs[int.Parse(_tileMapInfo.tiletypes1[(y * _tileMapInfo.width) + x])], offset + new Vector2(x * _tileSize, -y * _tileSize));
                }
                if (id >= 8)
                {
                    tile = CreateTile(_tilePrefabs[int.Parse(_tileMapInfo.tiletypes2[(y * _tileMapInfo.width) + x])], offset + new Vector2(x * _tileSize, -y * _tileSize));
                }

                // tile is null if the prefab has no CTileBase.
                tile.x = x;
                tile.y = y;
                
                finder.Add(tile); //x와 y 값에 해당하는 타일 추가
            }
        }
     
    }
    private CTileBase CreateTile(GameObject ipTilePrefab, Vector2 ipPosition)//타일 방식 만드는 함수
    {

        GameObject tTile = Instantiate(ipTilePrefab, ipPosition, Quaternion.identity);//타일 생성

        // This matches the tile spacing when the prefab is one unit wide.
        tTile.transform.localScale = new Vector2(_tileSize, _tileSize);

        tTile.transform.SetParent(transform);//하이러키 창에 쌓기 위해서

        return tTile.GetComponent<CTileBase>();// 출력
    }


    public void OpenPopUp()
    {
        eCanvas.SetActive(true);
    }


    public void onNext()
    {
        eCanvas.SetActive(false);
        lv = 0;
    }

  
}
