/// <summary>
/// Negates the left child's result; returns false when there is no left child.
/// </summary>
public class NotExpressionNode : AbsBoolExpressionNode
{
	public override bool Result ()
	{
		if (left!=null)
		{
			return !left.Result();				
		}
		return false;
	}
}
