/*
 * Blurs the rendered frame. It shrinks the source into a quarter-size buffer, runs `iterations`
 * four-tap blur passes through temporary render textures, then stretches the result into the
 * destination. The component turns itself off in Awake, so it stays off until something enables
 * it. Start also turns it off when image effects or the shader are not supported.
 */
using UnityEngine;

[AddComponentMenu ("Image Effects/Blur/Blur")]
[ExecuteInEditMode]
public class BlurEffect : MonoBehaviour {

	private Shader blurShader;
	//当前的模糊程度
	public int iterations = 3;
	//模糊的范围 值越大越模糊 数值越大要的迭代次数就会更多
	public float blurSpread = 1.0f;



	//用unity自带的一个四次采样算法实现的一个模糊


	private static Material m_Material = null;

	void Awake()
	{ 
		blurShader = Shader.Find("Hidden/BlurEffectConeTap");
		this.enabled = false; 
	}

	/// <summary>
	/// 会动态生成需要材质 
	/// </summary>
	/// <value>The material.</value>
	protected Material material 
	{
		get 
		{
			//如果不存在就新生成一个
			if (m_Material == null) 
			{
				m_Material = new Material(blurShader);
				m_Material.hideFlags = HideFlags.DontSave; 
			}
			return m_Material;
		} 
	}

	protected void OnDisable() 
	{
		if( m_Material ) 
			DestroyImmediate( m_Material );
	}
	
	// Use this for initialization
	protected void Start ()
	{
		if (!SystemInfo.supportsImageEffects) 
		{
			this.enabled = false; 
			return;
		}
		
		if (!blurShader ||!material.shader.isSupported )
		{
			this.enabled = false; 
			return; 
		}
	
	}
	
	//高版本引擎支持多向采样
	public void FourTapCone (RenderTexture source, RenderTexture dest,int iteration)
	{
		// The tap offset widens with each pass. With blurSpread 1, pass 0 samples at 0.5, pass 1
		// at 1.5 and pass 2 at 2.5.
		float off = 0.5f + iteration * blurSpread; 
		Graphics.BlitMultiTap (source, dest, material, new Vector2( -off, -off ), new Vector2( -off,  off ), new Vector2( off,  off ), new Vector2( off, -off ) ); 
	}
	
	void DownSample4x (RenderTexture source, RenderTexture dest)
	{
		float off = 1.0f;
		Graphics.BlitMultiTap (source, dest, material, new Vector2( -off, -off ), new Vector2( -off,  off ), new Vector2( off,  off ), new Vector2( off, -off ) ); 
	}
	
	void OnRenderImage (RenderTexture source, RenderTexture destination)
	{ 
		// Integer division: a 1920x1080 source gives a 480x270 buffer.
		int rtW = source.width/4; 
		int rtH = source.height/4; 
		//GetTemporary 仅仅是从GPU中获取或者创建一个目前 存储数据的临时运载工具 完后要释放GPU这个内存ReleaseTemporary
		RenderTexture buffer = RenderTexture.GetTemporary (rtW, rtH, 0); 
		
        DownSample4x (source, buffer);
		
        for(int i = 0; i < iterations; i++){
            RenderTexture buffer2 = RenderTexture.GetTemporary(rtW, rtH, 0); 
            FourTapCone (buffer, buffer2, i);
            // Each pass reads the previous buffer and writes a new one, and the old one is
            // released straight away. Only the final buffer is left to release after the last
            // Blit.
            RenderTexture.ReleaseTemporary(buffer);
            buffer = buffer2; 
        } 
        //将源显图复制到目的显图   blit 也用来复制 其实也用来渲染  
        //比如把一个低应率的像素图 在渲染的地方Blit一下 就变成高精度的
        Graphics.Blit(buffer, destination ); 
		RenderTexture.ReleaseTemporary (buffer); 
	}
}
