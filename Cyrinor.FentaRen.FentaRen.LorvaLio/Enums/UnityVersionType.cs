/*
 * Two serializable values with the explicit numbers 4221 and 4340; zero and every other integer
 * are unnamed.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Enums
{
    using ApiBase.Base;
    using ApiBase.Helpers;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
    
    [System.Serializable]
    public enum UnityVersionType 
    {
        v4_2_2f1 = 4221,
		v4_3_4 = 4340
    }
};
