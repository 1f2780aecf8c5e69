/*
 * Draws and edits one flow node on the designer canvas and, when a run-time instance is attached,
 * colors it and flags its state and overdue tasks. A node is built either from a stored element
 * with its instance, or fresh at a clicked point, where its size and style follow the activity
 * type. Double-click and ShowPropertyDlg lead to one of three things, depending on the page's flow
 * status: design-time property dialogs, run-time instance dialogs, or a browser-side node picker.
 * CalculatePoint spreads the lines that meet one side of the node and returns where the current
 * line sits along that side. Save and RemovePeopleDetial reconcile the in-memory people and
 * timeout-handler lists with the entity graph held by the EntityContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.ServiceModel.DomainServices.Client;
using System.Windows.Controls;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Web.Enum;
using EVTARIA.BPMN.Define.Converter;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Define.Util;
using System.Windows.Browser;

namespace EVTARIA.BPMN.Define.Controls
{
    /// <summary>
    /// Keeps three working lists (participants, copy recipients, timeout handlers). They are copied
    /// out of the element's first activity property, edited in memory, and written back by Save and
    /// RemovePeopleDetial.
    /// </summary>
    public class Activity : ActivityBase
    {
        private const double ZERO_SPACE = 1;

        /// <summary>
        /// Run-time instance for this node. It is null in design mode or when the node has no
        /// instance; the border then stays blue and no state flag is shown.
        /// </summary>
        private FM_ActivityInstance _activityInstance;
        /// <summary>
        /// Entity context used for the asynchronous loads and for removals. Both non-default
        /// constructors set it; the parameterless one leaves it null.
        /// </summary>
        private EntityContext _objContext;
        /// <summary>
        /// Set the first time the design-time dialog loads or creates the activity property. Later
        /// opens then reuse the lists already in memory instead of reloading them from the server.
        /// </summary>
        private bool _hasLoadProp;

        /// <summary>
        /// 正常参与，主办人
        /// </summary>
        public List<FM_ActivityPeopleDetail> ActPeopleDetail { get; set; }
        /// <summary>
        /// 抄送
        /// </summary>
        public List<FM_ActivityPeopleDetail> CCPeopleDetail { get; set; }
        /// <summary>
        /// 超时处理人
        /// </summary>
        public List<FM_TimeoutHandler> TimeoutHandler { get; set; }

        /// <summary>
        /// Returns the instance passed to the stored-element constructor; nodes built any other way
        /// return null.
        /// </summary>
        internal FM_ActivityInstance ActivityInstance
        {
            get
            {
                return _activityInstance;
            }
        }

        /// <summary>
        /// Starts with empty lists and a blue foreground; the designer constructor chains to this
        /// one.
        /// </summary>
        public Activity()
        {
            ActPeopleDetail = new List<FM_ActivityPeopleDetail>();
            CCPeopleDetail = new List<FM_ActivityPeopleDetail>();
            TimeoutHandler = new List<FM_TimeoutHandler>();

            Foreground = new SolidColorBrush { Color = Colors.Blue };
        }

        /// <summary>
        /// Builds a node from a stored element. The style is applied before the lists are filled.
        /// People and timeout handlers are read only when a property is present, so an element
        /// without properties starts with empty lists.
        /// </summary>
        public Activity(EntityContext objContext, FM_Elements fm_element, FlowStatus flowStatus, FM_ActivityInstance ai)
            : base(fm_element, flowStatus)
        {
            _objContext = objContext;
            Content = fm_element.Name;
            ApplyStyle();

            ActPeopleDetail = new List<FM_ActivityPeopleDetail>();
            CCPeopleDetail = new List<FM_ActivityPeopleDetail>();
            TimeoutHandler = new List<FM_TimeoutHandler>();
            // Only the first activity property is used, even if the element carries several.
            if (fm_element.FM_ActivityProperty.Count > 0)
            {
                FM_ActivityProperty ap = fm_element.FM_ActivityProperty.First();
                SychnPeopleData(ap);
            }

            // Kept for GetSolidBrush, ShowNodeTimeoutFlag and the run-time dialog.
            _activityInstance = ai;

        }

        /// <summary>
        /// Picks the border brush from the instance state and, along the way, sets the template's
        /// imgFlag image and tooltip for that state. Ongoing and Pending nodes also check for an
        /// overdue task. States without a case get a pale yellow brush and no flag.
        /// </summary>
        private SolidColorBrush GetSolidBrush()
        {
            if (_activityInstance != null)
            {
                // GetTemplateChild gives null before the template is applied, and ShowNodeState
                // then does nothing.
                Image img = GetTemplateChild("imgFlag") as Image;
                // The tooltip combines a resource label, the state name from FlowStatusConverter
                // and the instance's update time, formatted to the minute.
                string tip = string.Format("{0}：{1}，更新时间：{2}", MainResource.MyApplicationList_11, FlowStatusConverter.ConverterFlowStatus((InstanceStatus)_activityInstance.State), _activityInstance.UpdateTime.ToString("yyyy-MM-dd HH:mm"));
                switch ((InstanceStatus)_activityInstance.State)
                {
                    case InstanceStatus.Ongoing:
                        ShowNodeState("resume", img, tip);
                        ShowNodeTimeoutFlag();
                        return new SolidColorBrush { Color = Color.FromArgb(255, 226, 88, 66) };
                    case InstanceStatus.Pending:
                        ShowNodeState("suspend", img, tip);
                        ShowNodeTimeoutFlag();
                        return new SolidColorBrush { Color = Color.FromArgb(255, 200, 18, 66) };
                    case InstanceStatus.Finished:
                        ShowNodeState("Select", img, tip);
                        return new SolidColorBrush { Color = Colors.Green };
                    case InstanceStatus.Terminated:
                        ShowNodeState("Terminate", img, tip);
                        return new SolidColorBrush { Color = Colors.Red };
                    case InstanceStatus.Rejected:
                        ShowNodeState("Rejected", img, tip);
                        return new SolidColorBrush { Color = Colors.Magenta };
                    case InstanceStatus.Skip:
                        ShowNodeState("Skip", img, tip);
                        return new SolidColorBrush { Color = Color.FromArgb(255, 72, 168, 220) };
                    default:
                        return new SolidColorBrush { Color = Color.FromArgb(255, 226, 208, 119) };
                }
            }
            return new SolidColorBrush { Color = Colors.Blue };
        }

        /// <summary>
        /// Looks for an overdue message only if the template has an imgTimeout image. If the
        /// instance's message collection is empty, it asks the server for that instance's messages
        /// and checks them in the load callback, so the flag can appear after the brush is
        /// returned. Otherwise it checks the messages already loaded.
        /// </summary>
        private void ShowNodeTimeoutFlag()
        {
            Image img = GetTemplateChild("imgTimeout") as Image;
            if (img != null)
            {
                if (_activityInstance.Sys_Message.Count == 0)
                {
                    // The callback re-reads _activityInstance.Sys_Message rather than lo.Entities,
                    // so it sees only messages attached to the instance; if there are none, no
                    // flag is shown.
                    _objContext.Load(_objContext.GetSys_MessageByActivityInstanceIdQuery(_activityInstance.ID), (LoadOperation<Sys_Message> lo) =>
                    {
                        ShowNodeTimeoutFlag(img);
                    }, null);
                }
                else
                {
                    ShowNodeTimeoutFlag(img);
                }
            }
        }

        /// <summary>
        /// Shows the timeout icon for the first message that is not dealt with, has both hour
        /// values, and whose task limit is below the elapsed hours. Later messages are ignored once
        /// one matches. Example: TaskHour 8 and PassedHour 11 put an overdue figure of 3 in the
        /// tooltip, next to the limit of 8 and the elapsed 11.
        /// </summary>
        private void ShowNodeTimeoutFlag(Image img)
        {
            foreach (Sys_Message message in _activityInstance.Sys_Message)
            {
                if (!message.IsDealed && message.PassedHour != null && message.TaskHour != null && message.TaskHour.Value < message.PassedHour.Value)
                {

                    decimal passedHour = message.PassedHour.Value - message.TaskHour.Value;
                    img.Source = new BitmapImage(new Uri("/EVTARIA.BPMN;component/Images/Toolbar/timeout.png", UriKind.Relative));
                    img.SetValue(ToolTipService.ToolTipProperty, string.Format("任务超时{0}小时！计划完成时限：{1}小时，已耗时：{2}小时", passedHour, message.TaskHour.Value, message.PassedHour.Value));
                    img.Visibility = Visibility.Visible;
                    return;
                }
            }
        }

        /// <summary>
        /// Loads an icon by name from the assembly's Images/Toolbar folder and shows it with the
        /// tooltip. A null image, as before the template is applied, is skipped.
        /// </summary>
        private void ShowNodeState(string imgName, Image img, string tip)
        {
            if (img != null)
            {
                img.Source = new BitmapImage(new Uri(string.Format("/EVTARIA.BPMN;component/Images/Toolbar/{0}.png", imgName), UriKind.Relative));
                img.SetValue(ToolTipService.ToolTipProperty, tip);
                img.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Makes the border stroke follow the instance state. Each call also refreshes the state
        /// and timeout icons, because it goes through GetSolidBrush.
        /// </summary>
        protected override void ResetBorderStroke()
        {
            if (Border != null)
            {
                Border.Stroke = GetSolidBrush();
            }
        }

        /// <summary>
        /// Replaces the three working lists with the detail rows of the property's ActPeople,
        /// CCPeople and TaskTimeout children. Because the lists are cleared first, a second call
        /// does not duplicate entries. All three children are dereferenced, so each must be
        /// present.
        /// </summary>
        private void SychnPeopleData(FM_ActivityProperty ap)
        {
            ActPeopleDetail.Clear();
            CCPeopleDetail.Clear();
            TimeoutHandler.Clear();
            foreach (var d in ap.ActPeople.FM_ActivityPeopleDetail)
            {
                ActPeopleDetail.Add(d);
            }
            foreach (var d in ap.CCPeople.FM_ActivityPeopleDetail)
            {
                CCPeopleDetail.Add(d);
            }
            foreach (var h in ap.TaskTimeout.FM_TimeoutHandler)
            {
                TimeoutHandler.Add(h);
            }
        }

        /// <summary>
        /// 新建
        /// </summary>
        /// <param name="left"></param>
        /// <param name="top"></param>
        /// <param name="content"></param>
        /// <param name="activityType"></param>
        public Activity(double left, double top, string content, ActivityType activityType, EntityContext objContext)
            : this()
        {
            // Designer constructor for a node dropped at a point; it gets no run-time instance and
            // starts with empty lists from the parameterless constructor.
            _objContext = objContext;
            Content = content;
            ActivityType = activityType;

            // The default size is 30 by 30, kept for Start and End. And and Or routes get 40 by
            // 40; every other type gets 80 by 60.
            double width = 30;
            double height = 30;
            switch (activityType)
            {
                case ActivityType.AndActivity:
                case ActivityType.OrActivity:
                    width = 40;
                    height = 40;
                    break;
                case ActivityType.Start:
                case ActivityType.End:
                    break;
                default:
                    width = 80;
                    height = 60;
                    break;
            }
            // ApplyStyle reads ActivityType, so it must run after that assignment.
            ApplyStyle();

            //让其在鼠标点的位置居中
            SetValue(Canvas.LeftProperty, left - (width / 2.0));
            // Example: an 80 by 60 activity clicked at (200, 100) gets Left 160 and Top 70.
            SetValue(Canvas.TopProperty, top - (height / 2.0));
            SetValue(HeightProperty, height);
            SetValue(WidthProperty, width);
        }

        /// <summary>
        /// Picks an application-level style resource by type. Adapter and the default branch also
        /// allow the caption to be edited. The default branch maps Activity, SubFlow and Mail to
        /// their own styles and any other type to WaitActivityStyle.
        /// </summary>
        private void ApplyStyle()
        {
            switch (ActivityType)
            {
                case ActivityType.Start:
                    Style = Application.Current.Resources["StartActivityStyle"] as Style;
                    break;
                case ActivityType.End:
                    Style = Application.Current.Resources["EndActivityStyle"] as Style;
                    break;
                case ActivityType.AndActivity:
                case ActivityType.OrActivity:
                    Style = Application.Current.Resources["RouteActivityStyle"] as Style;
                    // And and Or routes share one style and differ only by background: teal for
                    // And, purple for Or.
                    Background = (ActivityType == ActivityType.AndActivity) ? new SolidColorBrush(Color.FromArgb(255, 104, 235, 220)) : new SolidColorBrush(Color.FromArgb(255, 132, 40, 132));
                    break;
                case ActivityType.Adapter:
                    Style = Application.Current.Resources["AdapterStyle"] as Style;
                    CanEditContent = true;
                    break;
                default:
                    string styleName = ActivityType == ActivityType.Activity ? "ActivityStyle" : (ActivityType == ActivityType.SubFlow ? "SubFlowStyle" : (ActivityType == ActivityType.Mail ? "MailStyle" : "WaitActivityStyle"));
                    Style = Application.Current.Resources[styleName] as Style;
                    CanEditContent = true;
                    break;
            }
        }

        /// <summary>
        /// After the base handling, looks for an element under the drop point. A solid line is made
        /// only to another Activity that is not a Start node, and a dashed line only to a Comment.
        /// Dropping on the node itself, on a Start node or on empty canvas creates nothing here.
        /// </summary>
        protected override void CreateLine(Point p)
        {
            base.CreateLine(p);
            Element ae = GetActivityControlByPosition(p, typeof(ActivityBase));
            if (ae != null)
            {
                if (ae is Activity && ae != this && ae.ActivityType != ActivityType.Start)
                {
                    ControlParent.CreateSolidLine(this, ae as Activity);
                }
                else if (ae is Comment)
                {
                    ControlParent.CreateDashLine(this, ae as Comment);
                }
            }
        }

        /// <summary>
        /// 返回线在这个方程上的位置[0,1]
        /// </summary>
        /// <param name="curLine"></param>
        /// <param name="p"></param>
        /// <param name="needMoveOthers">是否需要移动同方向线</param>
        /// <returns></returns>
        public double CalculatePoint(bool needMoveOthers, Direction direction, SolidLine curLine, Point p)
        {
            // Gathers the solid lines on the given side, using p's matching coordinate as the
            // tolerance. curLine is added even when it falls outside that tolerance, so its
            // position can always be computed.
            List<SolidLine> list = GetConnectedLines(direction, p);
            if (list.IndexOf(curLine) == -1)
            {
                list.Add(curLine);
            }
            // Distinct nodes at the far end of those lines. A node joined by several lines appears
            // once, and all of its lines are then placed next to each other.
            List<Element> others = new List<Element>();

            foreach (SolidLine line in list)
            {
                if (line.StartActivity == this)
                {
                    if (!others.Contains(line.EndActivity))
                    {
                        others.Add(line.EndActivity);
                    }
                }
                else if (line.EndActivity == this)
                {
                    if (!others.Contains(line.StartActivity))
                    {
                        others.Add(line.StartActivity);
                    }
                }
            }
            double distance = 0;

            // Left and right sides are split along the height, top and bottom sides along the
            // width, into list.Count + 1 equal gaps. Example: three lines on a left side 60 high
            // give distance 15 and slots at Y1 + 15, Y1 + 30 and Y1 + 45.
            switch (direction)
            {
                case Direction.Left:
                case Direction.Right:
                    others.Sort(new ElementComparer(false));
                    distance = Height / (list.Count + 1);
                    break;
                case Direction.Top:
                case Direction.Bottom:
                    others.Sort(new ElementComparer(true));
                    distance = Width / (list.Count + 1);
                    break;
            }
            // index is the running slot number shared by all lines. activityIndex, count, goOnFind
            // and index2 are the ClaculateRate state that locates curLine among its neighbors.
            int index = 1;
            Point point = new Point();
            double defaul = 0.5;
            bool isFirst = true;

            int activityIndex = 0;
            int count = 1;

            bool goOnFind = true;
            int index2 = 1;
            // The foreach casts each neighbor to Activity, so every neighbor must be one.
            foreach (Activity ai in others)
            {
                foreach (SolidLine line in list)
                {
                    // When the neighbor is at the line's end, this node is the line's start, so
                    // the start point is moved; otherwise the end point is.
                    bool isEnd = line.EndActivity == ai;
                    if (isEnd || line.StartActivity == ai)
                    {
                        // ab is always ai itself, whichever end of the line it is on.
                        ActivityBase ab = isEnd ? line.EndActivity : line.StartActivity;
                        switch (direction)
                        {
                            case Direction.Left:
                                point.X = X1;
                                point.Y = Y1 + distance * index;
                                ClaculateRate(true, curLine, ref isFirst, ref activityIndex, ref count, ref goOnFind, ref index2, line, ab);
                                break;
                            case Direction.Right:
                                point.X = X2;
                                point.Y = Y1 + distance * index;
                                ClaculateRate(true, curLine, ref isFirst, ref activityIndex, ref count, ref goOnFind, ref index2, line, ab);
                                break;
                            case Direction.Top:
                                point.X = X1 + distance * index;
                                point.Y = Y1;
                                ClaculateRate(false, curLine, ref isFirst, ref activityIndex, ref count, ref goOnFind, ref index2, line, ab);
                                break;
                            case Direction.Bottom:
                                point.X = X1 + distance * index;
                                point.Y = Y2;
                                ClaculateRate(false, curLine, ref isFirst, ref activityIndex, ref count, ref goOnFind, ref index2, line, ab);
                                break;
                        }
                        if (isEnd)
                        {
                            // A point is written only when it changes, and another line is
                            // re-routed only when needMoveOthers is set; curLine itself is never
                            // moved here.
                            if (line.StartPoint != point)
                            {
                                line.StartPoint = point;
                                if (needMoveOthers && line != curLine)
                                {
                                    line.MoveLine(this, false, p); //移动别的线，但自已不移动
                                }
                            }
                        }
                        else
                        {
                            if (line.EndPoint != point)
                            {
                                line.EndPoint = point;
                                if (needMoveOthers && line != curLine)
                                {
                                    line.MoveLine(this, false, p); //移动别的线，但自已不移动
                                }
                            }
                        }

                        // index advances once per line, not once per neighbor, so each line gets
                        // its own slot.
                        index++;
                    }
                }
            }

            // The ratio is activityIndex over count from ClaculateRate. Because && binds tighter
            // than ||, it is mirrored when curLine starts here and counting left the first group,
            // or when curLine ends here and counting stayed in the first group. Example:
            // activityIndex 2 and count 4 give 0.5. If curLine was never counted, the result is 0,
            // or 1 when mirrored.
            defaul = (activityIndex * 1.0) / count;
            if (!isFirst && curLine.StartActivity == this || (curLine.EndActivity == this && isFirst))
                defaul = 1 - defaul;

            return defaul;
        }

        /// <summary>
        /// Updates the running position of curLine for one line. It compares this node's midpoint
        /// with the neighbor's along the side's axis: Y for left and right, X for top and bottom.
        /// Neighbors more than 8 units below that midpoint form the first group; neighbors more
        /// than 8 units above it form the second, and entering the second restarts index2 and count
        /// at 1. Neighbors within 8 units are not counted. Once curLine is found in the first
        /// group, the first second-group line stops all counting.
        /// </summary>
        private void ClaculateRate(bool isLeftOrRight, SolidLine curLine, ref bool isFirstHalf, ref int activityIndex, ref int count, ref bool goOnFind, ref int index2, SolidLine line, ActivityBase another)
        {
            if (goOnFind)
            {
                double ccy = isLeftOrRight ? (Y1 + Y2) / 2 : (X2 + X1) / 2;//自已中点

                double otherMid = isLeftOrRight ? (another.Y1 + another.Y2) / 2 : (another.X2 + another.X1) / 2;//另一个中点

                // Example: three first-group lines with curLine second. index2 runs 1, 2, 3 and
                // count ends at 4, so activityIndex is 2.
                if (ccy - otherMid > 8)
                {
                    if (line == curLine)
                    {
                        activityIndex = index2;
                    }
                    index2++;
                    count++;
                }
                else if (otherMid - ccy > 8)
                {
                    if (activityIndex > 0)
                    {
                        goOnFind = !isFirstHalf;
                    }
                    if (goOnFind)
                    {
                        if (isFirstHalf)
                        {
                            isFirstHalf = false;
                            index2 = 1;
                            count = 1;
                        }
                        if (line == curLine)
                        {
                            activityIndex = index2;
                        }
                        index2++;
                        count++;
                    }
                }
            }
        }

        /// <summary>
        /// 道得所有在相应位置上的线	
        /// </summary>
        /// <returns></returns>
        private List<SolidLine> GetConnectedLines(Direction direction, Point p)
        {
            // Incoming lines are collected before outgoing ones, so they come first in the list.
            List<SolidLine> lines = new List<SolidLine>();
            GetConnectedLines(true, direction, lines, p);
            GetConnectedLines(false, direction, lines, p);
            return lines;
        }
        /// <summary>
        /// 道得所有在相应位置上的线
        ///isInLine true进线,false出线
        /// </summary>
        /// <param name="isInLine"></param>
        /// <returns></returns>
        private void GetConnectedLines(bool isInLine, Direction direction, List<SolidLine> lines, Point p)
        {
            // Only SolidLine instances are considered. An incoming line is tested at its end point
            // and an outgoing line at its start point, against the requested edge: X1, X2, Y1 or
            // Y2.
            List<LineBase> curlines = isInLine ? InLines : OutLines;
            foreach (LineBase line in curlines)
            {
                if (line is SolidLine)
                {
                    SolidLine sl = (SolidLine)line;
                    double v;
                    switch (direction)
                    {
                        case Direction.Left:
                            v = isInLine ? sl.EndPoint.X : sl.StartPoint.X;
                            if (IsPositionEqual(v, X1, p.X))
                            {
                                lines.Add(sl);
                            }
                            break;
                        case Direction.Top:
                            v = isInLine ? sl.EndPoint.Y : sl.StartPoint.Y;
                            if (IsPositionEqual(v, Y1, p.Y))
                            {
                                lines.Add(sl);
                            }
                            break;
                        case Direction.Right:
                            v = isInLine ? sl.EndPoint.X : sl.StartPoint.X;
                            if (IsPositionEqual(v, X2, p.X))
                            {
                                lines.Add(sl);
                            }
                            break;
                        case Direction.Bottom:
                            v = isInLine ? sl.EndPoint.Y : sl.StartPoint.Y;
                            if (IsPositionEqual(v, Y2, p.Y))
                            {
                                lines.Add(sl);
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 两坐标相等
        /// </summary>
        /// <param name="d1"></param>
        /// <param name="d2"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        private bool IsPositionEqual(double d1, double d2, double v)
        {
            // The tolerance is the absolute value of the passed coordinate, not a fixed margin.
            // Example: with v = 3, an end at X 101 matches an edge at X 100; with v = 0 only an
            // exact match counts.
            return Math.Abs((d1 - d2)) <= Math.Abs(v);
        }

        public override UIElement Clone(Container parent)
        {
            // The designer constructor centers the shape on the given point, so the copy's
            // top-left lands at X1 + 5 minus half its width and Y1 + 5 minus half its height. The
            // copy has no run-time instance.
            Activity aa = new Activity(X1 + 5, Y1 + 5, Content.ToString(), ActivityType, _objContext);
            CloneProperty(parent, aa);
            return aa;
        }

        /// <summary>
        /// Lists the five types that have a property dialog; other types, such as Start, End, the
        /// routes and Plugin, get none.
        /// </summary>
        private bool IsNeedDefineProperty()
        {
            return ActivityType == ActivityType.Activity
                || ActivityType == ActivityType.SubFlow
                || ActivityType == ActivityType.Mail
                || ActivityType == ActivityType.Adapter
                || ActivityType == ActivityType.Wait;
        }
        /// <summary>
        /// 双击显示属性框
        /// </summary>
        protected override void ResponseDblClick()
        {
            // Double-click opens nothing for types without properties, whatever the flow status.
            // ShowPropertyDlg can also be called directly, and then, outside Design and Runtime,
            // it selects the node whatever its type.
            if (IsNeedDefineProperty())
            {
                ShowPropertyDlg();
            }
        }

        public void ShowPropertyDlg()
        {
            // Design status opens the editing dialogs. Runtime status shows instance details only
            // for Activity, SubFlow and Mail. Any other status treats the click as picking a node.
            if (ControlParent.MainPage.FlowStatus == FlowStatus.Design) //流程设计状态
            {
                if (IsNeedDefineProperty())
                {
                    ShowDesignTimeDlg();
                }
            }
            else if (ControlParent.MainPage.FlowStatus == FlowStatus.Runtime)
            {
                if (ActivityType == ActivityType.Activity
                    || ActivityType == ActivityType.SubFlow
                    || ActivityType == ActivityType.Mail)
                {
                    ShowRunttimeDlg();
                }
            }
            else
            {
                SelectActivity(); // 选择节点
            }
        }

        /// <summary>
        /// 选择退回、后加签环节
        /// </summary>
        private void SelectActivity()
        {
            // Refuses the page's current activity. A rollback pick then requires a node that has
            // already run, and any other pick requires one that has not.
            if (FM_Element.ID == ControlParent.MainPage.ActivityID)
            {
                CommonHelper.ShowMsg(MainResource.Activity_1);
                return;
            }
            bool hasExecuted = ControlParent.MainPage.HasActivityExecuted(FM_Element.ID);
            if (!hasExecuted && ControlParent.MainPage.IsRollbackSelector)
            {
                CommonHelper.ShowMsg(MainResource.Activity_2);
                return;
            }
            if (hasExecuted && !ControlParent.MainPage.IsRollbackSelector)
            {
                CommonHelper.ShowMsg(MainResource.Activity_3);
                return;
            }
            // Display name: Wait nodes use a fixed label, Start and End use resource labels, and
            // others use their element name.
            var activityName = (ActivityType)FM_Element.ElementType == ActivityType.Wait ? "等待" : ((ActivityType)FM_Element.ElementType == ActivityType.Start ? MainResource.Activity_13 : ((ActivityType)FM_Element.ElementType == ActivityType.End ? MainResource.Activity_14 : FM_Element.Name));
            // Hands the choice to a script function named SelectActivity on the hosting web page,
            // passing the element id and display name.
            HtmlPage.Window.Invoke("SelectActivity", FM_Element.ID, activityName);
        }

        /// <summary>
        /// 运行时环节属性框
        /// </summary>
        private void ShowRunttimeDlg()
        {
            // An instance that launched a sub-flow opens that sub-flow's progress. Otherwise the
            // instance dialog opens, even when _activityInstance is null.
            if (_activityInstance != null && _activityInstance.SubFlowInstanceID != null)
            {
                FlowProgressDlg fp = new FlowProgressDlg(ControlParent.MainPage.Context, _activityInstance.SubFlowInstanceID.Value);
                fp.Show();
            }
            else
            {
                ActivityInstanceDlg aid = new ActivityInstanceDlg(ControlParent.MainPage.Context, FM_Element, _activityInstance);
                aid.Show();
            }
        }

        /// <summary>
        /// 设计时环节属性框
        /// </summary>
        private void ShowDesignTimeDlg()
        {
            // Design-time editing needs the flow to have a form; without one a message is shown
            // and nothing opens.
            FM_Flow flow = ControlParent.MainPage.Flow;
            if (flow.FD_Form == null)
            {
                CommonHelper.ShowMsg(MainResource.Activity_4);
                return;
            }

            // A node that was drawn but never saved gets a new element, named after its current
            // caption.
            if (FM_Element == null)
            {
                FM_Element = NewElement(flow);
                FM_Element.Name = Content.ToString();
            }

            // Adapter dialogs need the table data of every form used in the flow. That data is
            // read from the server first, with the busy indicator on, and the dialog opens in the
            // callback.
            if (ActivityType == ActivityType.Adapter)
            {
                List<int> formIds = ControlParent.GetFlowAllFormIDs();
                ControlParent.MainPage.busiIndicator.IsBusy = true;
                ControlParent.MainPage.Context.ReadFormsTable(formIds, (InvokeOperation<string> io) =>
                {
                    ControlParent.MainPage.busiIndicator.IsBusy = false;
                    AdapterActivityProp aap = new AdapterActivityProp(FM_Element, ControlParent.MainPage.Context, io.Value);
                    aap.Show();
                    aap.Closed += new EventHandler(lp_Closed);
                }, null);
            }
            else if (ActivityType == ActivityType.Wait)
            {
                // Wait nodes are edited with the LineProperty dialog.
                LineProperty lp = new LineProperty(FM_Element, ControlParent.MainPage.Context);
                lp.Closed += new EventHandler(lp_Closed);
                lp.Show();
            }
            else if (FM_Element.ElementType != (int)ActivityType.Plugin && !_hasLoadProp)
            {
                // This branch runs once per node. Plugin elements and later opens go straight to
                // ShowActivityPropDlg, with the lists already in memory.
                _hasLoadProp = true;
                // An ID of zero or less means the element is not stored yet, so default properties
                // are created locally without a server call.
                if (FM_Element.ID <= 0)
                {
                    AddNewActivityProp(flow);
                    ShowActivityPropDlg();
                }
                else
                {
                    ControlParent.MainPage.busiIndicator.IsBusy = true;
                    // Loads the element with its properties. The first returned element's first
                    // property refreshes the lists, or defaults are created if it has none. The
                    // dialog opens only after that.
                    _objContext.Load(_objContext.GetFM_ElementProByIDQuery(FM_Element.ID), (LoadOperation<FM_Elements> lo) =>
                    {
                        ControlParent.MainPage.busiIndicator.IsBusy = false;
                        FM_ActivityProperty ap = lo.Entities.First().FM_ActivityProperty.FirstOrDefault();
                        if (ap != null)
                        {
                            SychnPeopleData(ap);
                        }
                        else
                        {
                            AddNewActivityProp(flow);
                        }
                        ShowActivityPropDlg();
                    }, null);
                }
            }
            else
            {
                ShowActivityPropDlg();
            }
        }
        /// <summary>
        /// 初始化活动属性
        /// </summary>
        private void AddNewActivityProp(FM_Flow flow)
        {
            // Default property for a new node. It is named after the element and tied to the
            // flow's form. Agree, reject and both rollback buttons are shown; other actions are
            // hidden. Attachments can be viewed but not uploaded, edited or deleted. Importance is
            // 2, with one handler at a 100 percent actor rate and an 8-hour limit. Button captions
            // come from resources.
            FM_ActivityProperty ap = new FM_ActivityProperty
            {
                FM_Elements = FM_Element,
                FormID = flow.FormID,
                Name = FM_Element.Name,//标识名
                Subject = FM_Element.Name,//主题字段
                AllowRollback = false,//允许指定退回
                ShowAttachment = true,
                ViewAttachment = true,
                UploadAttachment = false,
                EditAttachment = false,
                FinishDoc = false, //归档后能否再修改附作附件
                RevisionDoc = false,
                SignDoc = false,
                DeleteAttachment = false,
                Important = 2,
                SendOuterEmail = false,//外部邮件
                SendSMS = false,//短信

                ShowAgreement = true,
                ShowReject = true,
                ShowRollback = true,
                ShowRollbackTo = true,
                ShowJump = false,
                ShowSuspend = false,
                ShowArchive = false,
                ShowForward = false,
                ShowAgreeAndForward = false,

                CalcMode = 1, //计算条件方式
                ActorRate = 100,
                HandlerCount = 1,

                JumpName = MainResource.Activity_5,
                SuspendName = MainResource.Activity_6,
                AgreementName = MainResource.Activity_7,
                RollbackName = MainResource.Activity_8,
                RollbackToName = MainResource.Activity_9,
                RejectName = MainResource.Activity_10,
                ForwardName = MainResource.Activity_12,
                ArchiveName = MainResource.Activity_15,
                AgreeAndForwardName = MainResource.Activity_16,

                TaskHour = 8 //默认任务要求完成时限
            };

            // Starts the asynchronous fill of container and control settings for the form,
            // replacing any existing ones. Those lists may still be filling when the dialog opens.
            SetContainerVisibleAndControlEditable(flow.FormID, false);
            FM_Element.FM_ActivityProperty.Add(ap);
        }

        private void ShowActivityPropDlg()
        {
            ActivityProperty dlg = new ActivityProperty(this, FM_Element, ControlParent.MainPage.Context);
            dlg.Show();
            // Closing the dialog runs lp_Closed, which refreshes the caption.
            dlg.Closed += new EventHandler(lp_Closed);
        }

        void lp_Closed(object sender, EventArgs e)
        {
            // Copies the element's name back to the caption, so a rename made in any property
            // dialog shows on the canvas.
            Content = FM_Element.Name;
        }

        /// <summary>
        /// Fills the element's container visibility and control editability from the form's
        /// definitions, through two independent server loads. When isSameForm is false, existing
        /// rows are dropped and every definition is added with defaults: visible; not editable, not
        /// tied to the activity, nulls allowed. When true, rows are matched by name. Names are
        /// refreshed, new definitions get the same defaults, and rows the form no longer has are
        /// removed; other rows keep their settings.
        /// </summary>
        internal void SetContainerVisibleAndControlEditable(int formId, bool isSameForm)
        {

            _objContext.Load(_objContext.GetFD_ContainerVisibleByFormIDQuery(formId), (LoadOperation<FD_ContainerVisible> lo) =>
            {
                if (!isSameForm)//如果不是同表单，先删除现有的配置
                {
                    // Iterates backward because rows are removed during the loop. Rows the context
                    // tracks are removed through its entity set, so the context records a
                    // deletion; rows it does not track are only detached from the element.
                    for (int i = FM_Element.FM_ActivityFormContainerVisible.Count - 1; i >= 0; i--)
                    {
                        var v = FM_Element.FM_ActivityFormContainerVisible.ElementAt(i);
                        if (_objContext.FM_ActivityFormContainerVisibles.Contains(v))
                        {
                            _objContext.FM_ActivityFormContainerVisibles.Remove(v);
                        }
                        else
                        {
                            FM_Element.FM_ActivityFormContainerVisible.Remove(v);
                        }
                    }
                }

                foreach (var cv in lo.Entities)
                {
                    if (isSameForm)
                    {
                        var dbCV = FM_Element.FM_ActivityFormContainerVisible.FirstOrDefault(v => v.ContainerName == cv.ContainerName);
                        if (dbCV == null)
                        {
                            FM_Element.FM_ActivityFormContainerVisible.Add(new FM_ActivityFormContainerVisible { ContainerName = cv.ContainerName, ShowName = cv.ShowName, Visible = true });
                        }
                        else
                        {
                            dbCV.ShowName = cv.ShowName;
                        }
                    }
                    else
                    {
                        FM_Element.FM_ActivityFormContainerVisible.Add(new FM_ActivityFormContainerVisible { ContainerName = cv.ContainerName, ShowName = cv.ShowName, Visible = true });
                    }
                }
                if (isSameForm)
                {
                    // Runs after the merge, so rows just added, whose names come from the loaded
                    // list, are never removed here.
                    for (int i = FM_Element.FM_ActivityFormContainerVisible.Count - 1; i >= 0; i--)
                    {
                        FM_ActivityFormContainerVisible cv = FM_Element.FM_ActivityFormContainerVisible.ElementAt(i);
                        if (lo.Entities.Count(v => v.ContainerName == cv.ContainerName) == 0)
                        {
                            if (_objContext.FM_ActivityFormContainerVisibles.Contains(cv))
                            {
                                _objContext.FM_ActivityFormContainerVisibles.Remove(cv);
                            }
                            else
                            {
                                FM_Element.FM_ActivityFormContainerVisible.Remove(cv);
                            }
                        }
                    }
                }
            }, null);

            // Same steps as above for control editability, keyed on control name and using the
            // control defaults.
            _objContext.Load(_objContext.GetFD_ControlColumnByFormIDQuery(formId), (LoadOperation<FD_ControlColumn> lo) =>
            {
                if (!isSameForm)
                {
                    for (int i = FM_Element.FM_ActivityFormControlEditable.Count - 1; i >= 0; i--)
                    {
                        var v = FM_Element.FM_ActivityFormControlEditable.ElementAt(i);
                        if (_objContext.FM_ActivityFormControlEditables.Contains(v))
                        {
                            _objContext.FM_ActivityFormControlEditables.Remove(v);
                        }
                        else
                        {
                            FM_Element.FM_ActivityFormControlEditable.Remove(v);
                        }
                    }
                }
                foreach (var cv in lo.Entities)
                {
                    if (isSameForm)
                    {
                        var dbCV = FM_Element.FM_ActivityFormControlEditable.FirstOrDefault(v => v.ControlName == cv.ControlName);
                        if (dbCV == null)
                        {
                            FM_Element.FM_ActivityFormControlEditable.Add(new FM_ActivityFormControlEditable { ControlName = cv.ControlName, ShowName = cv.ShowName, Editable = false, AssociateWithActivity = false, AllowNull = true });
                        }
                        else
                        {
                            dbCV.ShowName = cv.ShowName;
                        }
                    }
                    else
                    {
                        FM_Element.FM_ActivityFormControlEditable.Add(new FM_ActivityFormControlEditable { ControlName = cv.ControlName, ShowName = cv.ShowName, Editable = false, AssociateWithActivity = false, AllowNull = true });
                    }
                }
                if (isSameForm)
                {
                    for (int i = FM_Element.FM_ActivityFormControlEditable.Count - 1; i >= 0; i--)
                    {
                        FM_ActivityFormControlEditable cv = FM_Element.FM_ActivityFormControlEditable.ElementAt(i);
                        if (lo.Entities.Count(c => c.ControlName == cv.ControlName) == 0)
                        {
                            if (_objContext.FM_ActivityFormControlEditables.Contains(cv))
                            {
                                _objContext.FM_ActivityFormControlEditables.Remove(cv);
                            }
                            else
                            {
                                FM_Element.FM_ActivityFormControlEditable.Remove(cv);
                            }
                        }
                    }
                }
            }, null);
        }

        /// <summary>
        /// After the base save, pushes new entries (ID 0) from the working lists into the first
        /// property's entity collections; stored entries are left as they are. Deleting dropped
        /// entries is RemovePeopleDetial's part. Plugin elements and elements without properties
        /// skip this step.
        /// </summary>
        public override Entity Save(FM_Flow flow)
        {
            base.Save(flow);
            if (FM_Element.ElementType != (int)ActivityType.Plugin && FM_Element.FM_ActivityProperty.Count > 0)
            {
                FM_ActivityProperty ap = FM_Element.FM_ActivityProperty.First();
                SychnPeopleData(ap.ActPeople, ActPeopleDetail);
                SychnPeopleData(ap.CCPeople, CCPeopleDetail);
                SychnTimeoutHandler(ap.TaskTimeout, TimeoutHandler);
            }
            return FM_Element;
        }

        /// <summary>
        /// Adding only rows with ID 0 keeps stored rows from being added a second time.
        /// </summary>
        private void SychnPeopleData(FM_ActivityPeople people, List<FM_ActivityPeopleDetail> details)
        {
            foreach (FM_ActivityPeopleDetail d in details)
            {
                if (d.ID == 0)
                {
                    people.FM_ActivityPeopleDetail.Add(d);
                }
            }
        }

        /// <summary>
        /// Same rule for timeout handlers: only handlers with ID 0 are attached.
        /// </summary>
        private void SychnTimeoutHandler(FM_TaskTimeout timeout, List<FM_TimeoutHandler> handlers)
        {
            foreach (FM_TimeoutHandler handl in handlers)
            {
                if (handl.ID == 0)
                {
                    timeout.FM_TimeoutHandler.Add(handl);
                }
            }
        }

        /// <summary>
        /// Deletes stored rows that were dropped from the working lists. Only Activity and Mail
        /// elements are handled; other types are left untouched.
        /// </summary>
        internal void RemovePeopleDetial(EntityContext context)
        {
            if ((ActivityType)FM_Element.ElementType == ActivityType.Activity
                || (ActivityType)FM_Element.ElementType == ActivityType.Mail)
            {
                if (FM_Element.FM_ActivityProperty.Count > 0)
                {
                    FM_ActivityProperty ap = FM_Element.FM_ActivityProperty.First();
                    RemovePeopleDetial(context, ap.ActPeople, ActPeopleDetail);
                    RemovePeopleDetial(context, ap.CCPeople, CCPeopleDetail);
                    RemoveTimeoutHandler(context, ap.TaskTimeout, TimeoutHandler);
                }
            }
        }

        private void RemovePeopleDetial(EntityContext context, FM_ActivityPeople people, List<FM_ActivityPeopleDetail> details)
        {
            // Backward loop because rows may be removed. A stored row (ID above 0) is removed
            // through the context when no list entry has its ID; isFind is true when no match is
            // found. Unsaved rows are never removed here. Example: stored IDs 5, 7 and 9 with list
            // IDs 5 and 9 remove row 7.
            for (int i = people.FM_ActivityPeopleDetail.Count - 1; i >= 0; i--)
            {
                FM_ActivityPeopleDetail d = people.FM_ActivityPeopleDetail.ElementAt(i);
                if (d.ID > 0)
                {
                    bool isFind = true;
                    foreach (FM_ActivityPeopleDetail d2 in details)
                    {
                        if (d.ID == d2.ID)
                        {
                            isFind = false;
                            break;
                        }
                    }
                    if (isFind)
                    {
                        context.FM_ActivityPeopleDetails.Remove(d);
                    }
                }
            }
        }

        /// <summary>
        /// Same reconciliation for timeout handlers, matched by ID.
        /// </summary>
        private void RemoveTimeoutHandler(EntityContext context, FM_TaskTimeout timeout, List<FM_TimeoutHandler> handlers)
        {
            for (int i = timeout.FM_TimeoutHandler.Count - 1; i >= 0; i--)
            {
                FM_TimeoutHandler handl = timeout.FM_TimeoutHandler.ElementAt(i);
                if (handl.ID > 0)
                {
                    bool isFind = true;
                    foreach (FM_TimeoutHandler handl2 in handlers)
                    {
                        if (handl.ID == handl2.ID)
                        {
                            isFind = false;
                            break;
                        }
                    }
                    if (isFind)
                    {
                        context.FM_TimeoutHandlers.Remove(handl);
                    }
                }
            }
        }
    }
}
