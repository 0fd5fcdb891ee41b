using System;
using UnityEngine;

[Serializable]
public class MakeupItemOptions
{
    public MAKEUP_ITEMS ItemType;
    public string item_name;
    public int options_count;

    public Sprite[] option_sprites;


}
