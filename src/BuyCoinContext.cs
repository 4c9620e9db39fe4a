/*
 * Context that opens the view at UI path "View/Common/Shop".
 */
using UnityEngine;
using ZendaRa;

/// <summary>
/// 商店上下文
/// </summary>
public class BuyCoinContext : BaseContext
{
    public BuyCoinContext() : base(new UIType("View/Common/Shop"))
    {
    }
}
