/// <summary>
/// Keeps spare objects on a stack: the constructor creates count objects with the supplied factory,
/// pop hands one out and push puts one back. When the stack is empty, pop first creates another
/// batch of count objects; with count 4, the fifth pop builds four more and leaves three spare.
/// </summary>
public class RHObjectPool<T> where T : class
{
    public delegate T Func();
    private short count;
    private Func createFunc;
    private System.Collections.Generic.Stack<T> objects;

    //////////////////////////////////////////////////////////////////////////////////////////
    
    public RHObjectPool(short count, Func createFunction)
    {
        this.count = count;
        createFunc = createFunction;
        objects = new System.Collections.Generic.Stack<T>(this.count);
        Allocate();
    }

    //////////////////////////////////////////////////////////////////////////////////////////
    
    private void Allocate()
    {
        for (int i = 0; i < count; ++i)
        {
            objects.Push(createFunc());
        }
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public T pop()
    {
        if (objects.Count <= 0)
        {
            Allocate();
        }
        return objects.Pop();
    }

    //////////////////////////////////////////////////////////////////////////////////////////
    
    public void push(T obj)
    {
        objects.Push(obj);
    }
}
