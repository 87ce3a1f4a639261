/*
 * Coordinate holds one point with X and Y kept as strings, so any numeric parsing falls to
 * callers; CoordinateModel pairs a start and end point and is what
 * AnnotationCoordinateModel.Coordinate carries.
 */
using System;

namespace SelriLia.Service.Model
{
    public class Coordinate {
        /// <summary>
        /// 横坐标
        /// </summary>
        public String X {
            get;
            set;
        }


        /// <summary>
        /// 纵坐标
        /// </summary>
        public String Y {
            get;
            set;
        }
    }
    public class CoordinateModel
    {
        /// <summary>
        /// 起点
        /// </summary>
        public Coordinate StartingPoint {
            get;
            set;
        }


        /// <summary>
        /// 终点
        /// </summary>
        public Coordinate EndPoint
        {
            get;
            set;
        }

        
    }
}
