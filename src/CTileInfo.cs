/*
 * Map data read from JSON: grid width, height and three row-major tile-type lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class CTileInfo {
    public int width;
    public int height;
    public List<string> tiletypes;
    public List<string> tiletypes1;
    public List<string> tiletypes2;
}
