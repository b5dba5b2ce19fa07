/*
 * In the Garage scene, replaces this placeholder with a random variant for the current scene
 * index, taken from the prefab "Skin/"+type, or removes it according to that entry's density.
 */
using UnityEngine;
using System;

public class ItemSkin : MonoBehaviour
{
    public static ItemSkin loadSkinItem; //加载进来的资源文件的组件，会在garage场景用到
    public ItemSkinMember[] skinList; //列表，用于从这个物体上获取预设源
    public string type = "Tree"; //该物体的类型，需要与resoures里面的pefabs名称一致
    void Start()
    {
        if(Application.loadedLevelName=="Garage"){
            ChangeSkin(SceneChanger.index);  //如果当前场景是garage该组建会生效，替换成其他大梁
        }
    }


    public void ChangeSkin(int index){
        loadSkinItem = Resources.Load<GameObject>("Skin/"+type).GetComponent<ItemSkin>(); //加载该物体对应的预设
        // Random.Range(0f,1f) never exceeds 1, so density 1 always keeps a variant, while density
        // 0.3 removes about seven placeholders in ten.
        if(UnityEngine.Random.Range(0f,1f)>loadSkinItem.skinList[index].density){ //生物密度
            Destroy(gameObject);
            return;
        }
        GameObject temp = Instantiate(loadSkinItem.skinList[index].GetNewItem(),transform.position,transform.rotation); 
        // The new object takes the placeholder's parent and scale before the placeholder is
        // destroyed.
        temp.transform.parent = transform.parent;
        temp.transform.localScale = transform.localScale;
        Destroy(gameObject);
    }
}

[Serializable]
public class ItemSkinMember{
    public string skinName;   //该环境名字
    public GameObject[] skinList; //该环境下会出现在该地点的地图
    public float density=1;   //该地图的密度

    public GameObject GetNewItem(){  //随机获取
        // The int overload excludes the upper bound, so any entry can be picked; the array needs
        // at least one entry.
        return skinList[UnityEngine.Random.Range(0,skinList.Length)];
    }
}
