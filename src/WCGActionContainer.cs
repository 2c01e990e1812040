/*
 * Keeps one optional Action that callers may replace at any time; dealAction runs it only when
 * set.
 */
using System;
using UnityEngine;

/// <summary>
/// 嵌套回调问题，建议使用
/// </summary>
public class WCGActionContainer
{
	private Action _m_action;
	public WCGActionContainer() {
		_m_action = null;
	}
	public Action action {
		get {
			return _m_action;
		}
		set {
			_m_action = value;
		}
	}
	public void dealAction() {
		if( _m_action != null ) {
			_m_action();
		}
	}
}
