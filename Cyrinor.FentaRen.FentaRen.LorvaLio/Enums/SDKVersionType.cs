/*
 * A single serializable value, v1_0 = 10; zero and every other number are unnamed.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Enums
{
    using ApiBase.Base;
    using ApiBase.Helpers;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
    
    [System.Serializable]
    public enum SDKVersionType 
    {
        v1_0 = 10
    }
};
