/*
 * Shows one model from an asset bundle under this transform and, when an animation list is given,
 * cycles its animations from Update. LoadModel turns a resource id into a bundle name and starts
 * an asynchronous load. OnModelLoaded creates the instance only if it is still the latest request,
 * then applies the layer, scale and optional shader taken from the ModelTexture2DInfo captured at
 * load time. Each bundle reference a load takes is given back, either by Release or by the
 * callback when its result is stale or a duplicate.
 */
using UnityEngine;

/// <summary>
/// 模型展示控制器
/// </summary>
public class DisplayModelController : MonoBehaviour
{
	/// <summary>
	/// 资源模板id
	/// </summary>
	public string resName;

	/// <summary>
	/// 显示的模型
	/// </summary>
	public GameObject modelObj;
    /// <summary>
    /// Taken from the instance in OnModelLoaded; Update does nothing while it is null.
    /// </summary>
    private Animation modelAni;
    /// <summary>
    /// Entry of animationArray that Update plays next; it wraps back to 0 after the last entry.
    /// </summary>
    private int animationIndex = 0;
    /// <summary>
    /// Seconds left before Update picks the next entry; at 0 the next Update picks at once.
    /// </summary>
    private float aniDuration;

    private ModelAnimation[] animationArray;
    private ModelTexture2DInfo textInfo;
    private string loadingName;

    /// <summary>
    /// 需要替换成新的shader
    /// </summary>
    public string shadername = string.Empty;

    /// <summary>
    /// Shared by all controllers and never reset, so once four models have been released in total,
    /// every further release also unloads unused assets.
    /// </summary>
    private static int releaseModelCount = 0;

    private void OnDestroy()
    {
        Release();
    }

    /// <summary>
	/// 释放当前模型
	/// </summary>
	public void Release()
    {
        if (modelObj != null)
        {
            if (!string.IsNullOrEmpty(resName))
            {
                // The reference is given back before the instance is destroyed, and only when a
                // bundle name was recorded.
                AssetBundleLoader.GetInstance().RemoveAssetRefCount(resName, true);
            }

            Destroy(modelObj);
            modelObj = null;

            releaseModelCount++;
            //释放超过3个模型之后，每次释放都清理未使用的资源
            if (releaseModelCount > 3)
            {
                Resources.UnloadUnusedAssets();
            }
        }
        // Clearing loadingName makes any load still in flight count as stale in OnModelLoaded,
        // which then gives its reference back.
        resName = null;
        loadingName = null;
    }

    /// <summary>
    /// 加载模型
    /// </summary>
    /// <param name="modelID">模板Id</param>
    public void LoadModel(int modelID, ModelTexture2DInfo texture2DInfo)
    {
        textInfo = texture2DInfo;

        // A null info keeps the previous animationArray, while textInfo becomes null, so no scale
        // is applied.
        if (texture2DInfo != null)
        {
            animationArray = texture2DInfo.animationArray;
        }

        // Ids of zero or below, and ids with no bundle name, leave the current model as it is.
        if (modelID > 0)
        {
            string assetName = InstanceMarkManager.GetAssetBundleNameByResourseId(modelID);

            //判断是否资源是否已缓存,将instance加载完成的回调存到一个列表中
            if (!string.IsNullOrEmpty(assetName))
            {
                if (modelObj != null)
                {
                    // Same bundle already shown (and animated when a list is wanted): only restart the
                    // animation loop instead of reloading, which would take a second reference count.
                    if(resName == assetName && (modelAni != null || animationArray == null))
                    {
                        AniReset();
                        return;
                    }

                    // The old reference is given back before the new load takes its own.
                    Release();
                }
                 
                // Loading is asynchronous and loads may finish in any order, so OnModelLoaded shows
                // only the bundle asked for last.
                loadingName = assetName;
                AssetBundleLoader.GetInstance().LoadAsset(assetName, OnModelLoaded);
            }
        }
    }

    void OnModelLoaded(string assetName)
    {
        // A load that is no longer the latest request gives its reference back.
        if (assetName != loadingName)
        {
            AssetBundleLoader.GetInstance().RemoveAssetRefCount(assetName, true);
            return;
        }

        if (modelObj != null)
        {
            // A second load of the bundle already shown holds an extra reference, which is given
            // back here.
            if (resName == assetName)
            {
                AssetBundleLoader.GetInstance().RemoveAssetRefCount(resName, true);
                return;
            }
            Release();
        }

        if(AssetBundleLoader.assets.ContainsKey(assetName)){
            Object obj = AssetBundleLoader.assets[assetName];
            // The instance is placed at this transform's world pose before it is parented, so it
            // keeps that pose under the controller.
            modelObj = Instantiate(obj, transform.position, transform.rotation) as GameObject;
            resName = assetName;
            modelObj.transform.parent = transform;
            MUtils.SetAllChildLayer(modelObj.transform, LayerMask.NameToLayer("RenderTexture"));
            if (textInfo != null)
            {
                modelObj.transform.localScale = textInfo.modelScale;
            }

            if (animationArray != null)
            {
                modelAni = modelObj.GetComponentInChildren<Animation>();
                modelAni.Stop();

                animationIndex = 0;
                aniDuration = 0;
                // Enabling the component lets Update start the cycle from the first entry.
                this.enabled = true;
            }
            else
            {
                modelAni = null;
                this.enabled = false;
            }

            //替换Shader
            if (!string.IsNullOrEmpty(shadername))
            {
                SkinnedMeshRenderer[] skinnedRenders = modelObj.GetComponentsInChildren<SkinnedMeshRenderer>();

                if (skinnedRenders != null && skinnedRenders.Length > 0)
                {
                    for (int i = 0; i < skinnedRenders.Length; i++)
                    {
                        if (skinnedRenders[i].material != null)
                        {
                            // Reading material gives each renderer its own material instance, so
                            // the shader and rim width change only this model.
                            skinnedRenders[i].material.shader = Shader.Find(shadername);
                            skinnedRenders[i].material.SetFloat("_RimWidth", 0.1f);
                        }
                    }
                }
            }
        }
    }

    void AniReset()
    {
        if(modelAni != null)
        {
            // Stopping the clip and zeroing the timer makes the next Update start again from the
            // first entry.
            modelAni.Stop();
            aniDuration = 0;
            animationIndex = 0;
        }
    }

    void Update ()
	{
        if (modelAni == null)
        {
            return;
        }
		if(aniDuration > 0)
		{
			aniDuration -= Time.deltaTime;
			return;
		}
		
		// With the hero list (DaiJi01 for 4, XiuXianDaiJi01 for 0), the first entry loops for 4
		// seconds, the second plays once for its clip length, then the index wraps and the cycle
		// repeats.
		ModelAnimation ani = animationArray[animationIndex];
		AnimationClip aniClip = modelAni.GetClip(ani.animtion);
		animationIndex++;
		if(animationIndex >= animationArray.Length)
		{
			animationIndex = 0;
		}
		// A clip that the Animation lacks is skipped after a one-second wait.
		if(aniClip == null)
		{
			aniDuration = 1;
			return;
		}
		// PlayQueued starts the clip after the one now playing instead of cutting it off.
		modelAni.PlayQueued(ani.animtion);
		if(ani.time == 0)
		{
			modelAni.wrapMode = UnityEngine.WrapMode.Once;
			aniDuration = aniClip.length;
		}
		else
		{
			modelAni.wrapMode = UnityEngine.WrapMode.Loop;
			aniDuration = ani.time;
		}
	}
}
