namespace ApiBase.Base
{
    /// <summary>
    /// Base of the service responses: the answer's JSON body is parsed into a new instance.
    /// </summary>
    [System.Serializable]
    public abstract class ResponseBase
    {
        public abstract void ParseJson(JSONObject json);

        public abstract JSONObject ToJson();
    }
}
