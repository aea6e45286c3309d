using System;
using UnityEngine;

namespace Com.ElroRia.CasualUI {
    [Serializable]
    public struct WindowOffsets {
        [SerializeField]
        private bool overwriteTop;
        [SerializeField]
        private int top;

        [SerializeField]
        private bool overwriteBottom;
        [SerializeField]
        private int bottom;

        [SerializeField]
        private bool overwriteLeft;
        [SerializeField]
        private int left;

        [SerializeField]
        private bool overwriteRight;
        [SerializeField]
        private int right;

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

        public int Top {
            get { return top; }
            set {
                top = value;
                TopChanged = true;
            }
        }

        public int Bottom {
            get { return bottom; }
            set {
                bottom = value;
                BottomChanged = true;
            }
        }

        public int Left {
            get { return left; }
            set {
                left = value;
                LeftChanged = true;
            }
        }

        public int Right {
            get { return right; }
            set {
                right = value;
                RightChanged = true;
            }
        }
    }
}
