/*
 * Adds to IControl resizing toward a new point through a NotationHelper, and cloning into a given
 * Container.
 */
using System.Windows;
using EVTARIA.BPMN.Define.Controls;
using EVTARIA.BPMN.Define.Helper;

namespace EVTARIA.BPMN.Define.Interface
{
    public interface IElement:IControl
    {

        void ResponseSizeChanged(Point newPoint, NotationHelper helper);
        UIElement Clone(Container parent); 

    }
}
