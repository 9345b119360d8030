namespace ApiBase.Base
{
    /// <summary>
    /// Base of the service models: each reads itself from and writes itself to a JSON tree.
    /// </summary>
    [System.Serializable]
    public abstract class ModelBase
    {
        public abstract void FromJson(JSONObject json);

        public abstract JSONObject ToJson();
    }
}
