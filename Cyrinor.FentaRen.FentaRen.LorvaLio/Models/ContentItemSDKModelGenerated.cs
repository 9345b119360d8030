  /*
   * Holds one content item: two required long identifiers plus an optional order, group, default
   * flag and nested transformation, with JSON conversion in both directions. Id and MCId are read
   * and written unconditionally. The optional members are read only when their key exists and
   * written only when they are non-null. The static helpers convert between a JSON array and a
   * list of ContentItemSDKModel, keeping element order.
   */
  using System;
  using System.Collections.Generic;
  using System.Text;
  using ApiBase.Base;
  using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
  using ApiBase.Helpers;
  namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
  {
    #region Model: ContentItemSDKModel
    /// <summary>
    /// Auto generated model class.
    /// 
    /// To add/customize additional methods place them on the ContentItemSDKModel subclass.
    /// </summary>
  [Serializable]
  public abstract class ContentItemSDKModelGenerated : ModelBase
  {
      #region fields json name for reader/writer

      private const string JSON_ID = "Id";
      private const string JSON_M_C_ID = "MCId";
      private const string JSON_ORDER = "Order";
      private const string JSON_GROUP = "Group";
      private const string JSON_IS_DEFAULT = "IsDefault";
      private const string JSON_TRANSFORMATION = "Transformation";

      #endregion

      #region fields

      /// <summary>
      /// Id and MCId are plain longs that are 0 until set, and both appear in every ToJson output.
      /// </summary>
      private long _Id;

      private long _MCId;

      private Nullable<int> _Order = null;

      private string _Group;

      /// <summary>
      /// Three states: null leaves the key out of ToJson, while true or false is written.
      /// </summary>
      private Nullable<bool> _IsDefault = null;

      private TransformationSDKModel _Transformation;
      #endregion

      #region Constructors
      public ContentItemSDKModelGenerated() 
      {
        
      }
      public ContentItemSDKModelGenerated(JSONObject json)
      {
          FromJson(json);
      }
      #endregion

      #region Properties
      public virtual long Id
      {
          get { return _Id; }
          set { _Id = value; }
      }
      public virtual long MCId
      {
          get { return _MCId; }
          set { _MCId = value; }
      }
      public virtual Nullable<int> Order
      {
          get { return _Order; }
          set { _Order = value; }
      }
      public virtual string Group
      {
          get { return _Group; }
          set { _Group = value; }
      }
      public virtual Nullable<bool> IsDefault
      {
          get { return _IsDefault; }
          set { _IsDefault = value; }
      }
      public virtual TransformationSDKModel Transformation
      {
          get { return _Transformation; }
          set { _Transformation = value; }
      }
      #endregion


      #region Json: FromJson/ToJson
      /// <summary>
      /// Id and MCId are assigned on every call with no HasField check. The optional keys overwrite
      /// only when present, so a reused instance keeps its earlier Order, Group, IsDefault and
      /// Transformation when those keys are missing.
      /// </summary>
      public override void FromJson(JSONObject json)
      {
        Id = JsonHelper.GetLong(json, JSON_ID);
        MCId = JsonHelper.GetLong(json, JSON_M_C_ID);
        if (JsonHelper.HasField(json, JSON_ORDER))
        {
          Order = JsonHelper.GetInt(json, JSON_ORDER);
        }
        if (JsonHelper.HasField(json, JSON_GROUP))
        {
          Group = JsonHelper.GetString(json, JSON_GROUP);
        }
        if (JsonHelper.HasField(json, JSON_IS_DEFAULT))
        {
          IsDefault = JsonHelper.GetBool(json, JSON_IS_DEFAULT);
        }
        if (JsonHelper.HasField(json, JSON_TRANSFORMATION))
        {
          Transformation = new TransformationSDKModel(json.GetField(JSON_TRANSFORMATION));
        }
      }

      /// <summary>
      /// Example: a new model with only Id = 5 set produces an object holding Id 5 and MCId 0, with
      /// all four optional keys absent.
      /// </summary>
      public override JSONObject ToJson()
      {
          JSONObject json = new JSONObject(JSONObject.Type.OBJECT);
          json.AddField(JSON_ID, JsonHelper.format(Id));
          json.AddField(JSON_M_C_ID, JsonHelper.format(MCId));
          if (Order.HasValue) json.AddField(JSON_ORDER, JsonHelper.format(Order.Value));
          if (Group != null) json.AddField(JSON_GROUP, JsonHelper.format(Group));
          if (IsDefault.HasValue) json.AddField(JSON_IS_DEFAULT, JsonHelper.format(IsDefault.Value));
          if (Transformation != null) json.AddField(JSON_TRANSFORMATION, Transformation.ToJson());

          return json;
      }
      /// <summary>
      /// Items are written in list order, and an empty list gives an empty array. A null list or a
      /// null element throws NullReferenceException.
      /// </summary>
      public static JSONObject ToJsonArray(List<ContentItemSDKModel> models)
      {
          JSONObject arrItems = new JSONObject(JSONObject.Type.ARRAY);
          for (int i = 0; i < models.Count; i++)
          {
              arrItems.Add(models[i].ToJson());
          }
          return arrItems;
      }
      /// <summary>
      /// Each entry is parsed with the JSON constructor, and the result keeps array order. An empty
      /// array gives an empty list.
      /// </summary>
      public static List<ContentItemSDKModel> FromJsonArray(JSONObject array)
      {
          List<ContentItemSDKModel> list = new List<ContentItemSDKModel>();
          for (int i = 0; i < array.list.Count; i++)
          {
              list.Add(new ContentItemSDKModel(array.list[i]));
          }
         return list;
      }
      #endregion

  }//end of class ContentItemSDKModelGenerated
#endregion

}//end of namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Models
