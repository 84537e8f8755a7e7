/*
 * Collects page items, each wrapping an optional callback with a priority, and on Show runs the
 * callback of the highest-priority item. Init stores a policy and dispatches it to a per-policy
 * handler. Items can be added in any order. Show leaves the list unchanged, so repeated calls pick
 * the same item until more are added.
 */
using System.Collections.Generic;
using System;
public class PageItem
{
    public int priority = 0;
    public float delayTime = 0.0f;
    Action _action = null;
    public void Init(Action action)
    {
        _action = action;
    }
    public void Show()
    {
        if (_action != null)
        {
            _action.Invoke();
        }
    }
    public void Remove()
    {
    }
}
public class PageManager
{
    List<PageItem> _itemList = new List<PageItem>();

    PagePolicy _currentPolicy = PagePolicy.NoShow;
    public void Init(PagePolicy policy)
    {
        _currentPolicy = policy;
        initPolicy(_currentPolicy);
    }

    void initPolicy(PagePolicy policy)
    {
        switch(policy)
        {
            case PagePolicy.Policy_1:
                policy1Event();
                break;
            case PagePolicy.Policy_2:
                policy2Event();
                break;
        }
    }
    void policy1Event()
    {
    }
    void policy2Event()
    {
    }

    public void AddItem(PageItem item)
    {
        _itemList.Add(item);
    }
    public void Show()
    {
        PageItem item = findPageWithPriority();
        if (item != null)
        {
            item.Show();
        }
    }
    public void Remove()
    {

    }
   
    /// <summary>
    /// Linear scan that keeps the first item with a strictly greater priority, so ties go to the
    /// earlier-added item. The running maximum starts at 0, so if no priority is positive, index 0
    /// is returned; for example, priorities -1, 3, 3 give index 1.
    /// </summary>
    private PageItem findPageWithPriority()
    {
        if (_itemList != null && _itemList.Count > 0)
        {
            int maxIndex = 0;
            int maxPriority = 0;
            for(int i = 0; i < _itemList.Count; i++)
            {
                PageItem item = _itemList[i];
                if (item.priority > maxPriority)
                {
                    maxPriority = item.priority;
                    maxIndex = i;
                }
            }
            return _itemList[maxIndex];
        }
        return null;  
    }
}
