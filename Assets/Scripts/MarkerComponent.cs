/*
 * Data holder attaching a marker's activation type, id, key and identifier to a GameObject.
 */
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using UnityEngine;

public class MarkerComponent : MonoBehaviour
{
    public ExperienceActivationType ActivationType { get; set; }
    public long Id { get; set; }
    public string Key { get; set; }
    public string Identifier { get; set; }
}
