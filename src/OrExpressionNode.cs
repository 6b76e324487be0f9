/// <summary>
/// ORs both children with short-circuit evaluation; with one child it returns that child's result,
/// and with none it returns false.
/// </summary>
public class OrExpressionNode : AbsBoolExpressionNode
{
	public override bool Result ()
	{
		if (left!=null&&right!=null)
		{
			return left.Result()||right.Result();				
		}
		if (left!=null)
		{
			return left.Result();
		}
		if (right!=null)
		{
			return right.Result();
		}
		return false;
	}
}
