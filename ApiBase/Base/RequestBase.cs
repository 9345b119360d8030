using ApiBase.Enums;
using ApiBase.Helpers;

namespace ApiBase.Base
{
    /// <summary>
    /// Base of the service requests: carries the caller's identity, which ServiceApiBase fills
    /// from the values given to Initialize when the caller left it unset.
    /// </summary>
    [System.Serializable]
    public abstract class RequestBase
    {
        public virtual string ApiKey { get; set; }
        public virtual string AppIdentifier { get; set; }
        public virtual string DeviceId { get; set; }
        public virtual string Language { get; set; }
        public virtual PlatformType? Platform { get; set; }

        public virtual JSONObject ToJson()
        {
            JSONObject json = new JSONObject(JSONObject.Type.OBJECT);
            if (ApiKey != null)
                json.AddField("ApiKey", JsonHelper.format(ApiKey));
            if (AppIdentifier != null)
                json.AddField("AppIdentifier", JsonHelper.format(AppIdentifier));
            if (DeviceId != null)
                json.AddField("DeviceId", JsonHelper.format(DeviceId));
            if (Language != null)
                json.AddField("Language", JsonHelper.format(Language));
            if (Platform.HasValue)
                json.AddField("Platform", JsonHelper.format(Platform.Value));
            return json;
        }
    }
}
