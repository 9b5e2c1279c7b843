/*
 * Builds a tree of column comparisons. Each SearchExpression level holds SearchCriteria and nested
 * SearchExpressions joined by one AND or OR. createSearchTermString walks the tree recursively
 * into text with ? placeholders and fills a shared argument list in the same order. SqlWhereClause
 * calls it with a column lookup to produce SQL. ToString calls it with no lookup and splices the
 * arguments back in for readable text. Adding a second item to a level that has no joiner sets
 * that level to AND.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace FitTestData
{
    public class SearchExpression
    {
        public enum Joiner
        {
            And,
            Or,
            None
        }
        private Joiner joinType;
        /// <summary>
        /// Holds SearchCriteria and SearchExpression items. Rendering checks exact types, so other
        /// objects and subclasses are skipped.
        /// </summary>
        private List<object> contents;

        public Joiner JoinOperator
        {
            get { return joinType; }
            set { joinType = value; }
        }

        public List<object> Contents
        {
            get { return contents; }
            set { contents = value; }
        }
	    
        #region helper dictionaries for generating english queries
        /// <summary>
        /// Used only by the parameterless ToString. NoOp has no entry, so rendering a NoOp
        /// criterion throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<SearchCriteria.Comparer, string> EnglishQueryOperatorMap = new Dictionary<SearchCriteria.Comparer, string>()
        {
            { SearchCriteria.Comparer.GreaterThan, ">" },
            { SearchCriteria.Comparer.GreaterThanOrEqualTo, ">=" },
            { SearchCriteria.Comparer.LessThan, "<" },
            { SearchCriteria.Comparer.LessThanOrEqualTo, "<=" },
            { SearchCriteria.Comparer.EqualTo, "=" },
            { SearchCriteria.Comparer.NotEqualTo, "<>" },
            { SearchCriteria.Comparer.Like, "LIKE" }
        };

        private readonly Dictionary<Joiner, string> EnglishQueryJoinMap = new Dictionary<Joiner, string>()
        {
            { Joiner.And, "AND" },
            { Joiner.Or, "OR" },
            { Joiner.None, "" },
        };
        #endregion helper dictionaries

        public SearchExpression()
        {
            joinType = Joiner.None;
            contents = new List<object>();
        }

        public SearchExpression(string columnName, SearchCriteria.Comparer comparisonOperator, object compareTo)
        {
            joinType = Joiner.None;
            contents = new List<object>();
            contents.Add(new SearchCriteria(columnName, comparisonOperator, compareTo));

        }

        public SearchExpression(SearchCriteria searchCriteria, Joiner joiner)
        {
            joinType = joiner;
            contents = new List<object>();
            contents.Add(searchCriteria);
        }

        public SearchExpression(SearchExpression searchCriteria, Joiner joiner)
        {
            joinType = joiner;
            contents = new List<object>();
            contents.Add(searchCriteria);
        }

        public void Add(SearchCriteria searchCriteria)
        {
            contents.Add(searchCriteria);
            // A single item needs no joiner. On the second Add, a level still at None becomes And,
            // so two Adds on new SearchExpression() render as ( A = ? ) AND ( B = ? ). An explicit
            // Or is kept.
            if (contents.Count > 1 && joinType == Joiner.None)
                joinType = Joiner.And;
        }

        public void Add(SearchExpression searchExpression)
        {
            contents.Add(searchExpression);
            if (contents.Count > 1 && joinType == Joiner.None)
                joinType = Joiner.And;
        }

        public void Add(string columnName, SearchCriteria.Comparer comparisonOperator, object compareTo)
        {
            SearchCriteria crit = new SearchCriteria(columnName, comparisonOperator, compareTo);
            contents.Add(crit);
            if (contents.Count > 1 && joinType == Joiner.None)
                joinType = Joiner.And;       
        }

        public override string ToString()
        {
            return this.ToString(this.EnglishQueryJoinMap, this.EnglishQueryOperatorMap);
        }

        public string ToString(Dictionary<Joiner, string> QueryJoinMap, Dictionary<SearchCriteria.Comparer, string> QueryOperatorMap){
            
            List<object> queryArgs = new List<object>();
            // No column lookup is passed, so every criterion keeps its own column name.
            string queryString = createSearchTermString(this, ref queryArgs, null, QueryJoinMap, QueryOperatorMap);

            // want to merge the query string and the queryArgs into a single string
            // the searchTermString contains ? characters that go where the parameter values go
            // loop through and build a single string from the ? characters and the queryArgs by substituting queryArgs in place of the ? characters in the string
            string[] splitter = queryString.Split('?');
            StringBuilder sb = new StringBuilder();
            int argNum = 0;
            foreach (object arg in queryArgs)
            {
                // Relies on every ? in the text being a placeholder, so the pieces alternate with
                // arguments. For example, ( A = ? ) AND ( B > ? ) splits into three pieces around
                // two arguments.
                sb.Append(splitter[argNum++]);
                // Arguments are printed with ToString and no quoting, so this text is for display,
                // not for running as SQL.
                sb.Append(arg.ToString());
            }
            sb.Append(splitter[argNum]);

            return sb.ToString();
        }

        public static string createSearchTermString(SearchExpression searchExpression,ref List<object> queryArgs, Dictionary<string, string> columnLookup, Dictionary<Joiner, string> sqlQueryJoinMap, Dictionary<SearchCriteria.Comparer,string> queryOperatorMap)
        {
            StringBuilder sb = new StringBuilder();
            int count = 0;

            // handle the nested expressions (things enclosed in parentehses)
            foreach (object item in searchExpression.Contents)
            {
                // Child expressions are written in a first pass and criteria in a second. All
                // nested groups therefore come before this level's criteria, whatever order they
                // were added in.
                if (item.GetType() == typeof(SearchExpression))
                {
                    SearchExpression childExpression = item as SearchExpression;
                    // Criteria later emitted at this level add a joiner after any child output.
                    if (count++ > 0) sb.AppendFormat(" {0} ", sqlQueryJoinMap[searchExpression.JoinOperator]);
                        
                    // If there are more than one search criteria, surround with parentheses
                    if (childExpression.Contents.Count > 1)
                        sb.Append(" ( ");
                    // The recursion appends to the same queryArgs list, so child arguments come
                    // before this level's ones, matching the order of their placeholders.
                    sb.Append(createSearchTermString(childExpression, ref queryArgs, columnLookup, sqlQueryJoinMap, queryOperatorMap));
                    if (childExpression.Contents.Count > 1)
                        sb.Append(" ) ");
                }
            }

            // clear the counter
            count = 0;


            // now handle the comparisons in this level of expression
            foreach (object item in searchExpression.Contents)
            {
                if (item.GetType() == typeof(SearchCriteria))
                {
                    SearchCriteria searchItem = item as SearchCriteria;
                    string column = string.Empty;

                    // With a null lookup, names are used as given. With a lookup, a name missing
                    // from it yields an empty column, and the criterion is dropped without error.
                    if (columnLookup == null)
                    {
                        column = searchItem.ColumnName;
                    }
                    else if (!columnLookup.TryGetValue(searchItem.ColumnName, out column))
                    {
                        column = string.Empty;
                    }


                    // Only valid searches have a column name defined, since that is the
                    // translation of the lookup.  This restricts the ability to search
                    // on fields that a particular view of the database does not contain.

                    if (!String.IsNullOrEmpty(column))
                    {
                        // With Joiner.None no joiner text is written. With And, the first
                        // criterion on an empty builder writes no joiner and the second writes AND
                        // first, giving ( Name = ? ) AND ( Age > ? ).
                        if (searchExpression.JoinOperator != Joiner.None)
                        {
                            // A joiner is needed after an earlier criterion or any child output.
                            if (count++ > 0 || sb.Length > 0) sb.AppendFormat(" {0} ", sqlQueryJoinMap[searchExpression.JoinOperator]);
                        }

                        string cmpOperation = queryOperatorMap[searchItem.ComparisonOperator];
                        // CompareTo must not be null, since GetType is called on it. DBNull.Value
                        // is the value that produces a NULL test.
                        Type cmpType = searchItem.CompareTo.GetType();
                        if (cmpType == typeof(DBNull))
                        {
                            // EqualTo becomes IS NULL, and every other operator, even GreaterThan,
                            // becomes IS NOT NULL. No argument is added, so placeholders and
                            // arguments stay paired.
                            if (searchItem.ComparisonOperator == SearchCriteria.Comparer.EqualTo)
                            {
                                cmpOperation = "is";
                            }
                            else
                            {
                                cmpOperation = "is not";
                            }
                            sb.AppendFormat("( {0} {1} NULL )", column, cmpOperation);
                        }
                        else
                        {
                            // The value goes into queryArgs, not the text, at the same position as
                            // its ? placeholder.
                            sb.AppendFormat("( {0} {1} ? )", column, cmpOperation);
                            queryArgs.Add(searchItem.CompareTo);
                        }
                    }
                }
            }

            return sb.ToString();
        }
    }

    /// <summary>
    /// Plain holder for one column name, operator and value. It does no checking itself; problems
    /// show only when createSearchTermString renders it.
    /// </summary>
    public class SearchCriteria
    {
        public enum Comparer
        {
            GreaterThan,
            GreaterThanOrEqualTo,
            LessThan,
            LessThanOrEqualTo,
            EqualTo,
            NotEqualTo,
            Like,
            NoOp
        }

        string columnName;
        Comparer comparisonOperator;
        object compareTo;

        public SearchCriteria(string columnName, Comparer comparisonOperator, object compareTo)
        {
            this.columnName = columnName;
            this.comparisonOperator = comparisonOperator;
            this.compareTo = compareTo;
        }

        public string ColumnName
        {
            get { return columnName; }
            set { columnName = value; }
        }

        public Comparer ComparisonOperator
        {
            get { return comparisonOperator; }
            set { comparisonOperator = value; }
        }

        public object CompareTo
        {
            get { return compareTo; }
            set { compareTo = value; }
        }
    }
}
