/*
 * Tracks a one-based current page over totalSize items split into pages of itemSize, 9 by default.
 * setTotalSize derives maxPage, the navigation methods stay within 1 to maxPage, and the begin and
 * end indexes turn the page into an item range. currentPage starts at 0, so firstPage or nextPage
 * must run before the indexes point at a page.
 */
using System;

namespace com.avalon.entity
{
    public class Pagination
    {
        private int totalSize;

        private int currentPage;

        private int maxPage;
        private int itemSize =9;

        public Pagination(int itemSize = 9)
        {
            this.itemSize = itemSize;
        }

        public int getTotalSize()
        {
            return totalSize;
        }

        public void setTotalSize(int value)
        {
            totalSize = value;
            // Float division followed by a ceiling rounds partial pages up: 20 items at 9 per page
            // is 2.22, giving 3 pages, and 0 items gives 0.
            var total = (float)totalSize / (float)itemSize;
            maxPage = (int)Math.Ceiling(total);

        }

        public void nextPage()
        {

            if (currentPage < maxPage)
            {
                currentPage++;

            }

        }

        /// <summary>
        /// Stops at page 1.
        /// </summary>
        public void prePage()
        {

            if (currentPage > 1)
            {

                currentPage--;

            }

        }

        public void firstPage()
        {

            currentPage = 1;

        }

        public void lastPage()
        {

            currentPage = maxPage;

        }

        public void setItemSize(short size)
        {
            // maxPage is not recomputed here, so call setTotalSize again after changing the size.
            itemSize = size;
        }

        public bool isLastPage()
        {

            return currentPage == maxPage;

        }

        public bool isFirstPage()
        {

            return currentPage == 1;

        }

        public int getBeginIndex()
        {

            return (currentPage - 1) * itemSize;

        }

        public int getEndIndex()
        {

            // The end is exclusive and can pass totalSize: page 3 of 20 items at 9 per page gives
            // 18 to 27.
            return currentPage * itemSize;

        }

        public int getItemSize()
        {

            return itemSize;

        }

        public int getCurrentPage()
        {

            return currentPage;

        }

        public int getMaxPage()
        {

            return maxPage;

        }

    }
}
