/*
 * Five serializable values numbered 1 to 5, from NoNavigator to Object3DNavigator; the zero
 * default of the type names none of them.
 */
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Enums
{
    using ApiBase.Base;
    using ApiBase.Helpers;
    using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
    
    [System.Serializable]
    public enum NavigatorModeType 
    {
        NoNavigator = 1,
		StandardNavigator = 2,
		ObjectPositioning = 3,
		GestureNavigator = 4,
		Object3DNavigator = 5
    }
};
