using UnityEngine;

/*
 * 1.需求:存放生物行为主体Class
 * 2.注意:生物行为类必须继承于MonoBehaviour
 * 3.兼容任何继承于MonoBehaviour的类
 * */

public class EntityType<entity_type>  {
    /// <summary>
    /// Nothing constrains entity_type, so the MonoBehaviour rule above is not checked by the
    /// compiler.
    /// </summary>
    public entity_type target;  //统一类型:生物行为类
	
	public string name;		//标识:名字
}
