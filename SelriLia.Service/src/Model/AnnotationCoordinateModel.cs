/*
 * Describes one annotation sent through IssueAnnotationCoordinates: the group and member ids to
 * reach, the target file page, and a start and end point. All parts are reference types left null
 * until a caller fills them.
 */
using System.Collections.Generic;

namespace SelriLia.Service.Model
{
    public class AnnotationCoordinateModel {
        /// <summary>
        /// 群组ID
        /// </summary>
        public string GroupId
        {
            get;
            set;
        }

        /// <summary>
        /// 批注群组成员
        /// </summary>
        public List<string> Members
        {
            get;
            set;
        }

        /// <summary>
        /// 坐标的图片目标
        /// </summary>
        public TargetModel Target
        {
            // Pairs a storage id with a page index.
            get;
            set;
        }


        /// <summary>
        /// 批注实体
        /// </summary>
        public CoordinateModel Coordinate
        {
            get;
            set;
        }
    }
}
