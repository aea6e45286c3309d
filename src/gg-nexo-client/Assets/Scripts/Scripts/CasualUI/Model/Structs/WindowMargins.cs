using System;
using UnityEngine;

namespace Com.ElroRia.CasualUI {
    [Serializable]
    public struct WindowMargins {
        [SerializeField]
        private bool overwriteTop;
        [SerializeField, Range(0, 1)]
        private float top;

        [SerializeField]
        private bool overwriteBottom;
        [SerializeField, Range(0, 1)]
        private float bottom;

        [SerializeField]
        private bool overwriteLeft;
        [SerializeField, Range(0, 1)]
        private float left;

        [SerializeField]
        private bool overwriteRight;
        [SerializeField, Range(0, 1)]
        private float right;

        private bool _topChanged;
        private bool _bottomChanged;
        private bool _leftChanged;
        private bool _rightChanged;

        public bool TopChanged {
            get { return overwriteTop || _topChanged; }
            private set { _topChanged = value; }
        }

        public bool BottomChanged {
            get { return overwriteBottom || _bottomChanged; }
            private set { _bottomChanged = value; }
        }

        public bool LeftChanged {
            get { return overwriteLeft || _leftChanged; }
            private set { _leftChanged = value; }
        }

        public bool RightChanged {
            get { return overwriteRight || _rightChanged; }
            private set { _rightChanged = value; }
        }

        public float Top {
            get { return top; }
            set {
                top = value;
                TopChanged = true;
            }
        }

        public float Bottom {
            get { return bottom; }
            set {
                bottom = value;
                BottomChanged = true;
            }
        }

        public float Left {
            get { return left; }
            set {
                left = value;
                LeftChanged = true;
            }
        }

        public float Right {
            get { return right; }
            set {
                right = value;
                RightChanged = true;
            }
        }
    }
}
