using UnityEngine;

/// <summary>
/// Sends MethodName to its object, with ObjectParam where ParamType is Object.
/// </summary>
public class ActionUnityMessage : ActionBase
{
	public enum ParameterType
	{
		None,
		Object
	}
	
	public string MethodName;
	public ParameterType ParamType = ParameterType.None;
	public Object ObjectParam;
	public SendMessageOptions Options = SendMessageOptions.DontRequireReceiver;
	
	protected override void DoActionImpl(GameObject sender)
	{
		if(ParamType == ParameterType.Object)
			Target(sender).SendMessage(MethodName, ObjectParam, Options);
		else
			Target(sender).SendMessage(MethodName, Options);
	}
}
