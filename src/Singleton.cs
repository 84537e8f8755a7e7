using UnityEngine;

/********************************************************************/
/* 需求：定义 Unity 类的基类
/* 继承：任何类只要继承 Singleton<T> 即可
/* 注意事项： 
/* 1. 该类不允许有(.cs) 脚本控件对象
/* 2. 要保证继承的 Class 有参数为空的构造方法
/* 3. Singleton<Class> 首次 Class 还是要调用构造函数的，之后通过 Instance 只是为了获取之前实例化了的对象
/* 4. 提供了 Instance 和 Init 方法，让派生类实现其自己的构造方法。在 Init 方法中可调用 其父类的构造方法
/* 使用方法：
/* 1. public class Manager : Singleton<Manager> 继承
/* 
/* 补充： 关于 new
/* new 关键字可以隐藏从基类继承的成员。
/* 若要隐藏继承的成员，请使用相同的成员名称在派生类中声明它，并使用 new 修饰符进行修饰。
/* 修饰符 new 指示编译器使用派生类成员替代基类成员。
/********************************************************************/
public abstract class Singleton<T> where T:class,new()
{
	//Private
	protected static T m_Instance = new T();
	/// <summary>
	/// The static initializer calls new T() while m_Instance is still null, so that first call
	/// passes. Any later new T() throws.
	/// </summary>
	protected Singleton()
	{
		if( null != Singleton<T>.m_Instance){
			throw new UnityException("This " + typeof(T).ToString() + " Singleton Instance is not null !!!");
		}
		return;
	}

	//Public
	public static T Instance{
		get{
			// The instance exists from type initialization. Init is never called here, so a
			// derived class must call it itself.
			return Singleton<T>.m_Instance;
		}
	}
	public virtual void Init(){
		
	}
}
