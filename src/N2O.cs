/*
 * Animates paired head and body transforms through fade in, stretch, then, on release, shrink and
 * fade out. Callers set the static startAddSpeed or endAddSpeed flags, which Update consumes and
 * turns into one of the state flags. At most one state runs per frame, and each state hands over
 * to the next at its limit. Progress is read from body[0] and applied to every pair, so head needs
 * at least as many entries as body.
 */
using UnityEngine;

public class N2O : MonoBehaviour
{
	public Transform root;
	public Transform[] head;
	public Transform[] body;
	
	public Vector3 headMinScale = Vector3.one;
	public Vector3 headMaxScale = Vector3.one;
	public Vector3 bodyMinScale = Vector3.one;
	public Vector3 bodyMaxScale = Vector3.one * 2;
	
	public float scaleSpeed;
	public float colorChangeSpeed;
	
	public static bool startAddSpeed= false;
	public static bool endAddSpeed = false; 
	
	public bool isShow;
	public bool isStretch;
	public bool isShrink;
	public bool isHide;
	
	public string colorName = "_TintColor";
	
	public static N2O instance;
	
	private float temp;
	
	void Awake()
	{
		instance = this;
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	
	void Start()
	{
		init();
	}
	
	private void init()
	{
		for(int i = 0;i < body.Length;i++)
		{
			body[i].localScale = bodyMinScale;
			head[i].localScale = headMinScale;
			body[i].renderer.sharedMaterial.SetColor(colorName,new Color(0.5f,0.5f,0.5f,0));
			head[i].renderer.sharedMaterial.SetColor(colorName,new Color(0.5f,0.5f,0.5f,0));
		}
	}
	
	public void reset()
	{
		init();
	}
	
	
	void Update()
	{
		// Start wins if both requests arrive in the same frame. endAddSpeed stays set and is
		// handled next frame, sending the effect straight to shrinking.
		if(startAddSpeed )
		{	
			startAddSpeed = false;
			isShow = true;
			isStretch = false;
			isShrink = false;
			isHide = false;
			
			
		}
		else if(endAddSpeed)
		{
			endAddSpeed = false;
			isShrink = true;
			
			isShow = false;
			isStretch = false;
			isHide = false;
		}
		
		if(isShow)
		{
			Show();
		}
		else if(isStretch)
		{
			StretchBody();
		}
		else if(isShrink)
		{
			ShrinkBody();
		}
		else if(isHide)
		{
			Hide();
		}
	}
	
	public void Show()
	{
		
		// Fades in up to alpha 0.5. At colorChangeSpeed 1 and a step of 0.1, alpha goes 0, 0.1 and
		// so on to 0.5 in five frames, then stretching starts.
		float alpha = body[0].renderer.sharedMaterial.GetColor(colorName).a;
		if(alpha > 0.5f)
		{
			isShow = false;
			isStretch = true;
		}
		else
		{
			alpha += GameManager.deltaTime * colorChangeSpeed;	
			if(alpha >= 0.5f)
			{
				alpha = 0.5f;
				isShow = false;
				isStretch = true;
			}
		}
		
		for(int i = 0;i < body.Length;i++)
		{
			body[i].renderer.sharedMaterial.SetColor(colorName,new Color(0.5f,0.5f,0.5f,alpha));
			head[i].renderer.sharedMaterial.SetColor(colorName,new Color(0.5f,0.5f,0.5f,alpha));
		}
	}

	public void StretchBody()
	{
		// Grows only the z scale toward bodyMaxScale.z, then stops and holds that length until an
		// end request arrives.
		temp = body[0].localScale.z;
		if(temp > bodyMaxScale.z)
		{
			isStretch = false;
		}
		else
		{
			temp += GameManager.deltaTime * scaleSpeed;
			if(temp >= bodyMaxScale.z)
			{
				temp = bodyMaxScale.z;
				isStretch = false;
			}
		}
		
		for(int i =0; i < body.Length;i++)
		{
			body[i].localScale = new Vector3(body[i].localScale.x,body[i].localScale.y,temp);
		}
	}
	
	public void ShrinkBody()
	{
		temp = body[0].localScale.z;
		// Shrinks toward a z scale of 1, a fixed floor separate from bodyMinScale, then hands over
		// to Hide.
		if(temp < 1)
		{
			isShrink = false;
			isHide = true;
		}
		else
		{
			temp -= GameManager.deltaTime * scaleSpeed;
			if(temp <= 1)
			{
				temp = 1;
				isShrink = false;
				isHide = true;
			}
		}
		
		for(int i =0; i < body.Length;i++)
		{
			body[i].localScale = new Vector3(body[i].localScale.x,body[i].localScale.y,temp);
		}
	}
	
	public void Hide()
	{
		temp = body[0].renderer.sharedMaterial.GetColor(colorName).a;
		if(temp <= 0)
		{
			isHide = false;
		}
		else
		{
			temp -= GameManager.deltaTime * colorChangeSpeed;	
			if(temp <= 0)
			{
				temp = 0;
				isHide = false;
			}
		}

		for(int i = 0;i < body.Length;i++)
		{
			body[i].renderer.sharedMaterial.SetColor(colorName,new Color(0.5f,0.5f,0.5f,temp));
			head[i].renderer.sharedMaterial.SetColor(colorName,new Color(0.5f,0.5f,0.5f,temp));
		}
	}
}
