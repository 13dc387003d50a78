using System.Collections.Generic;
using Enums;

/// <summary>
/// 所有面板 按钮映射集，
/// </summary>
public class WindowToButtonMap
{
    /// <summary>
    /// 面板按钮信息
    /// </summary>
	public Dictionary<Window, List<ButtonInfo>> Map = new Dictionary<Window, List<ButtonInfo>>();
}
