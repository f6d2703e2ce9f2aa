/*
 * Works out a camera viewport that keeps the visible aspect between 16:9 and 16:10. The
 * constructor expresses the screen as 16 by some height, clamps that height into 9–10, and
 * compares. If clamping changed the height, it stores the matching centred viewport in ratioRect
 * and sets needToChangeRatio.
 */
using UnityEngine;

namespace QuameZa
{
    public class CameraRatio
    {
        private Vector2 originRatio = new Vector2();
        private Vector2 targetRatio = new Vector2();
        
        public Rect ratioRect = new Rect();
        /// <summary>
        /// Stays false, with ratioRect left as an empty rect, when the screen is already between
        /// 16:9 and 16:10.
        /// </summary>
        public bool needToChangeRatio = false;

        //////////////////////////////////////////////////////////////////////////////////////////
        
        public CameraRatio()
        {
            DetectTargetRatio();
        }

        //////////////////////////////////////////////////////////////////////////////////////////
        
        void DetectTargetRatio()
        {
            originRatio = GetCurrentRatio();
            targetRatio = GetProperRatio(originRatio);
            
            if (originRatio != targetRatio)
            {
                ratioRect = GetProperCameraRatio(originRatio, targetRatio);
                needToChangeRatio = true;
            }
        }
        
        //////////////////////////////////////////////////////////////////////////////////////////
        
        private Rect GetProperCameraRatio(Vector2 origin, Vector2 target)
        {
            Rect currentCamRatio = new Rect();

            // A height under 9 means the screen is wider than 16:9, so the width shrinks and the
            // rect is centred horizontally. Otherwise the screen is taller than 16:10, so the
            // height shrinks.
            if(origin.y < 9)
            {
                float x = 0.0f;
                float width = 0.0f;
                
                // For example, 2436x1125 with target 16:9 gives width (1125/9*16)/2436 ≈ 0.821 and
                // x ≈ 0.089.
                width = ((float)Screen.height / target.y * target.x) / Screen.width;
                x = (1.0f - width) / 2.0f;
                
                currentCamRatio = new Rect()
                {
                    x = x,
                    y = 0,
                    width = width,
                    height = 1
                };
            }
            else
            {
                float y = 0.0f;
                float height = 0.0f;
                
                // For example, 2048x1536 with target 16:10 gives height (2048/16*10)/1536 ≈ 0.833
                // and y ≈ 0.083.
                height = ((float)Screen.width / target.x * target.y) / Screen.height;     
                y = (1.0f - height) / 2.0f;

                currentCamRatio = new Rect()
                {
                    x = 0,
                    y = y,
                    width = 1,
                    height = height
                };
            }

            return currentCamRatio;
        }

        //////////////////////////////////////////////////////////////////////////////////////////
        
        bool IsIPAD()
        {
            return false;
        }

        //////////////////////////////////////////////////////////////////////////////////////////
        
        private Vector2 GetCurrentRatio()
        {
            // Height for a width of 16: 1920x1080 gives 9, and 2048x1536 gives 12.
            return new Vector2(16, Screen.height / (Screen.width / 16.0f));
        }
        
        //////////////////////////////////////////////////////////////////////////////////////////
        
        private Vector2 GetProperRatio(Vector2 currentRatio)
        {
            Vector2 tempTargetRatio = new Vector2();
                       
            tempTargetRatio.x = currentRatio.x;
            
            if (IsIPAD())
            {
                tempTargetRatio.y = 9;
            }
            else
            {
                // Clamps into [9, 10]; a value already inside is kept, so origin and target then
                // match.
                if(currentRatio.y > 10)
                {
                    tempTargetRatio.y = 10;
                }
                else if(currentRatio.y < 9)
                {
                    tempTargetRatio.y = 9;
                }
                else
                {
                    tempTargetRatio.y = currentRatio.y;
                }
            }
            
            return tempTargetRatio;
        }
    }
}
